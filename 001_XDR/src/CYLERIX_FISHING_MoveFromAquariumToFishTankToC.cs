/*
 * Serializes a result code, result text, an item sequence number and a nested _FishTankFishInfo
 * record, in that order, after the optional identifier. The nested record is measured, saved and
 * loaded through the Serializer's message helpers, after the scalar fields in all three methods.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
public sealed class CYLERIX_FISHING_MoveFromAquariumToFishTankToC : XDR.IMessage
{
	public const int nMsgID = 165005818;
	private bool bSubMessageFlag;
	public int nResult;
	public string strResult;
	public long llItemSeq;
	/// <summary>
	/// Created together with the message, so GetLength and Save always have an object to measure
	/// and write even if nothing was assigned. Load then fills this same object.
	/// </summary>
	public _FishTankFishInfo fishInfo = new _FishTankFishInfo();
	public CYLERIX_FISHING_MoveFromAquariumToFishTankToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return 165005818;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_MoveFromAquariumToFishTankToC";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(165005818);
		}
		num += Serializer.GetIntLength(this.nResult);
		num += Serializer.GetStringLength(this.strResult, "utf-8");
		num += Serializer.GetLongLength(this.llItemSeq);
		return num + Serializer.GetMessageLength(this.fishInfo);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(165005818));
		}
		Serializer.SaveInt(stream, this.nResult);
		Serializer.SaveString(stream, this.strResult, "utf-8");
		Serializer.SaveLong(stream, this.llItemSeq);
		Serializer.SaveMessage(stream, this.fishInfo);
	}
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 165005818)
			{
				throw new XDRException("CYLERIX_FISHING_MoveFromAquariumToFishTankToC.Load() - Invalid message identifier");
			}
		}
		this.nResult = Serializer.LoadInt(stream);
		this.strResult = Serializer.LoadString(stream, "utf-8");
		this.llItemSeq = Serializer.LoadLong(stream);
		// Passes the existing fishInfo object to be filled instead of assigning a new one. Any
		// code holding a reference to fishInfo sees the loaded values.
		Serializer.LoadMessage(stream, this.fishInfo);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}

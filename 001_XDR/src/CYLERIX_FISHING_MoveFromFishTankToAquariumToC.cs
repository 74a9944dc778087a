/*
 * Serializes a result code, result text, an item sequence number and a nested _FishTankFishInfo
 * record, after an optional identifier. The field layout is the same as the aquarium-to-tank
 * message, so on the stream only the identifier 99673754 tells the two apart.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
public sealed class CYLERIX_FISHING_MoveFromFishTankToAquariumToC : XDR.IMessage
{
	public const int nMsgID = 99673754;
	private bool bSubMessageFlag;
	public int nResult;
	public string strResult;
	public long llItemSeq;
	/// <summary>
	/// Created together with the message, so the nested record always exists for GetLength and
	/// Save, and Load fills it where it is.
	/// </summary>
	public _FishTankFishInfo fishInfo = new _FishTankFishInfo();
	public CYLERIX_FISHING_MoveFromFishTankToAquariumToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return 99673754;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_MoveFromFishTankToAquariumToC";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(99673754);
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
			stream.Write(IPAddress.HostToNetworkOrder(99673754));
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
			// This check is the only thing that rejects the other message with the same layout.
			// When the sub-message flag skips the check, the caller alone decides which type the
			// bytes are read as.
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 99673754)
			{
				throw new XDRException("CYLERIX_FISHING_MoveFromFishTankToAquariumToC.Load() - Invalid message identifier");
			}
		}
		this.nResult = Serializer.LoadInt(stream);
		this.strResult = Serializer.LoadString(stream, "utf-8");
		this.llItemSeq = Serializer.LoadLong(stream);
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

/*
 * Carries a fishery id and a weather value as two integers. GetLength, Save and Load walk the same
 * two fields in the same order. They are preceded by the identifier 123772890 unless the
 * sub-message flag marks the instance as embedded in another message.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
public sealed class CYLERIX_FISHING_FisheryInfo : XDR.IMessage
{
	public const int nMsgID = 123772890;
	/// <summary>
	/// It is false by default, so a standalone instance writes and expects the identifier. When it
	/// is true, GetLength, Save and Load all skip the identifier together, which keeps the computed
	/// length and the actual stream in step.
	/// </summary>
	private bool bSubMessageFlag;
	public int nFisheryId;
	public int nWeather;
	public CYLERIX_FISHING_FisheryInfo()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return 123772890;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_FisheryInfo";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(123772890);
		}
		num += Serializer.GetIntLength(this.nFisheryId);
		return num + Serializer.GetIntLength(this.nWeather);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(123772890));
		}
		Serializer.SaveInt(stream, this.nFisheryId);
		Serializer.SaveInt(stream, this.nWeather);
	}
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 123772890)
			{
				throw new XDRException("CYLERIX_FISHING_FisheryInfo.Load() - Invalid message identifier");
			}
		}
		this.nFisheryId = Serializer.LoadInt(stream);
		this.nWeather = Serializer.LoadInt(stream);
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

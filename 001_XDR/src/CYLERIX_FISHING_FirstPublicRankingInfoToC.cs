/*
 * Encodes and decodes one record of a fish type, member number, user name, fish size and gender as
 * a binary message. GetLength predicts how many bytes Save will write, and Load reads the fields
 * back in that same order, so all three methods must list the fields identically. Unless the
 * sub-message flag is set, Save writes the identifier 148380442 first and Load rejects any other
 * leading value.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
public sealed class CYLERIX_FISHING_FirstPublicRankingInfoToC : XDR.IMessage
{
	public const int nMsgID = 148380442;
	private bool bSubMessageFlag;
	public int nFishType;
	public long llMemberNo;
	public string strUserName;
	public float fFishSize;
	public int nGender;
	public CYLERIX_FISHING_FirstPublicRankingInfoToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return 148380442;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_FirstPublicRankingInfoToC";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(148380442);
		}
		num += Serializer.GetIntLength(this.nFishType);
		num += Serializer.GetLongLength(this.llMemberNo);
		num += Serializer.GetStringLength(this.strUserName, "utf-8");
		num += Serializer.GetFloatLength(this.fFishSize);
		return num + Serializer.GetIntLength(this.nGender);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			// HostToNetworkOrder swaps the bytes on little-endian hosts, so the identifier goes
			// onto the stream big-endian; Load undoes this with NetworkToHostOrder before it
			// compares.
			stream.Write(IPAddress.HostToNetworkOrder(148380442));
		}
		Serializer.SaveInt(stream, this.nFishType);
		Serializer.SaveLong(stream, this.llMemberNo);
		Serializer.SaveString(stream, this.strUserName, "utf-8");
		Serializer.SaveFloat(stream, this.fFishSize);
		Serializer.SaveInt(stream, this.nGender);
	}
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 148380442)
			{
				// The identifier has already been read when this throws, and no field has been
				// assigned yet, so the instance keeps its earlier values.
				throw new XDRException("CYLERIX_FISHING_FirstPublicRankingInfoToC.Load() - Invalid message identifier");
			}
		}
		this.nFishType = Serializer.LoadInt(stream);
		this.llMemberNo = Serializer.LoadLong(stream);
		this.strUserName = Serializer.LoadString(stream, "utf-8");
		this.fFishSize = Serializer.LoadFloat(stream);
		this.nGender = Serializer.LoadInt(stream);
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

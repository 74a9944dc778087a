/*
 * Serializes a notice record of twelve fields: notice type, competition type, title, member
 * number, nickname, level, fishery name, fish name, fish size, fish type, a long time value and
 * the notice text. The fields follow an optional identifier header, and every string is measured,
 * written and read with the "utf-8" encoding name. Load has no field tags and assigns values
 * purely by position. For that reason GetLength, Save and Load must walk the fields in one fixed
 * order.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
public sealed class CYLERIX_FISHING_FishingNoticeToC : XDR.IMessage
{
	public const int nMsgID = 74446890;
	private bool bSubMessageFlag;
	public int nNoticeType;
	public int nCompetitionType;
	public string strTitle;
	public long llMemberNo;
	public string strNick;
	public int nLevel;
	public string strFisheryName;
	public string strFishName;
	public float fFishSize;
	public int nFishType;
	public long llTime;
	public string strNotice;
	public CYLERIX_FISHING_FishingNoticeToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return 74446890;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_FishingNoticeToC";
	}
	/// <summary>
	/// Adds each field's encoded size in the same order Save writes them. String sizes are taken
	/// with the same "utf-8" encoding that Save uses, so the two calls must agree on the encoding
	/// or the predicted length will be wrong.
	/// </summary>
	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(74446890);
		}
		num += Serializer.GetIntLength(this.nNoticeType);
		num += Serializer.GetIntLength(this.nCompetitionType);
		num += Serializer.GetStringLength(this.strTitle, "utf-8");
		num += Serializer.GetLongLength(this.llMemberNo);
		num += Serializer.GetStringLength(this.strNick, "utf-8");
		num += Serializer.GetIntLength(this.nLevel);
		num += Serializer.GetStringLength(this.strFisheryName, "utf-8");
		num += Serializer.GetStringLength(this.strFishName, "utf-8");
		num += Serializer.GetFloatLength(this.fFishSize);
		num += Serializer.GetIntLength(this.nFishType);
		num += Serializer.GetLongLength(this.llTime);
		return num + Serializer.GetStringLength(this.strNotice, "utf-8");
	}
	/// <summary>
	/// Writes in declaration order, which is also the order Load expects. Inserting a field here
	/// without matching changes in GetLength and Load shifts every later read.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(74446890));
		}
		Serializer.SaveInt(stream, this.nNoticeType);
		Serializer.SaveInt(stream, this.nCompetitionType);
		Serializer.SaveString(stream, this.strTitle, "utf-8");
		Serializer.SaveLong(stream, this.llMemberNo);
		Serializer.SaveString(stream, this.strNick, "utf-8");
		Serializer.SaveInt(stream, this.nLevel);
		Serializer.SaveString(stream, this.strFisheryName, "utf-8");
		Serializer.SaveString(stream, this.strFishName, "utf-8");
		Serializer.SaveFloat(stream, this.fFishSize);
		Serializer.SaveInt(stream, this.nFishType);
		Serializer.SaveLong(stream, this.llTime);
		Serializer.SaveString(stream, this.strNotice, "utf-8");
	}
	/// <summary>
	/// Reads the fields by position. If the identifier check is skipped because the sub-message
	/// flag is set, the leading bytes are read straight into nNoticeType, so the flag must match
	/// how the data was written.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 74446890)
			{
				throw new XDRException("CYLERIX_FISHING_FishingNoticeToC.Load() - Invalid message identifier");
			}
		}
		this.nNoticeType = Serializer.LoadInt(stream);
		this.nCompetitionType = Serializer.LoadInt(stream);
		this.strTitle = Serializer.LoadString(stream, "utf-8");
		this.llMemberNo = Serializer.LoadLong(stream);
		this.strNick = Serializer.LoadString(stream, "utf-8");
		this.nLevel = Serializer.LoadInt(stream);
		this.strFisheryName = Serializer.LoadString(stream, "utf-8");
		this.strFishName = Serializer.LoadString(stream, "utf-8");
		this.fFishSize = Serializer.LoadFloat(stream);
		this.nFishType = Serializer.LoadInt(stream);
		this.llTime = Serializer.LoadLong(stream);
		this.strNotice = Serializer.LoadString(stream, "utf-8");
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

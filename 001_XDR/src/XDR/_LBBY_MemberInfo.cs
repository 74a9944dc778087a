/*
 * Serializes a lobby member profile as an optional ID header followed by two flags, two UTF-8
 * strings, an int and a long. GetLength, Save and Load share that exact order. The layout is field
 * for field the same as _ROOM_MemberInfo, so only the message ID tells the two apart on the wire.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// Lobby member profile kept as a User extra: which parts are shown, today's word, title, level
/// and rating.
/// </summary>
public sealed class _LBBY_MemberInfo : XDR.IMessage
{
	public const int nMsgID = 194285050;

	/// <summary>
	/// When true, the header is skipped everywhere; writer and reader must agree.
	/// </summary>
	private bool bSubMessageFlag;

	public bool bShowSex;
	public bool bShowAge;
	public string strToday;
	/// <summary>
	/// Text and number are separate fields, and nothing here keeps them consistent.
	/// </summary>
	public string strLevel;
	public int nLevel;
	public long llRating;

	public _LBBY_MemberInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_LBBY_MemberInfo";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(_LBBY_MemberInfo.nMsgID);
		}

		nLength += Serializer.GetBooleanLength(this.bShowSex);
		nLength += Serializer.GetBooleanLength(this.bShowAge);
		nLength += Serializer.GetStringLength(this.strToday, "utf-8");
		nLength += Serializer.GetStringLength(this.strLevel, "utf-8");
		nLength += Serializer.GetIntLength(this.nLevel);
		nLength += Serializer.GetLongLength(this.llRating);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(_LBBY_MemberInfo.nMsgID));
		}

		Serializer.SaveBoolean(stream, this.bShowSex);
		Serializer.SaveBoolean(stream, this.bShowAge);
		Serializer.SaveString(stream, this.strToday, "utf-8");
		Serializer.SaveString(stream, this.strLevel, "utf-8");
		Serializer.SaveInt(stream, this.nLevel);
		Serializer.SaveLong(stream, this.llRating);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			// The header is the only check that the bytes belong to this type rather than the room
			// profile, whose body has the same shape.
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != _LBBY_MemberInfo.nMsgID)
			{
				throw new XDR.XDRException("_LBBY_MemberInfo.Load() - Invalid message identifier");
			}
		}

		// Read in Save order; any change here must also be made in GetLength and Save.
		this.bShowSex = Serializer.LoadBoolean(stream);
		this.bShowAge = Serializer.LoadBoolean(stream);
		this.strToday = Serializer.LoadString(stream, "utf-8");
		this.strLevel = Serializer.LoadString(stream, "utf-8");
		this.nLevel = Serializer.LoadInt(stream);
		this.llRating = Serializer.LoadLong(stream);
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

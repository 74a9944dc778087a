/*
 * Serializes one friend record as a flat sequence: an optional ID header, then member number,
 * nickname, gender, age, online flag and word. Each field is written and read through Serializer
 * in that fixed order. GetLength adds the same fields' sizes, so a caller can size a buffer before
 * Save.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// One friend of a friend list, kept as a User extra: member number, nickname, gender (1 male,
/// 2 female), age, whether online, and today's word.
/// </summary>
public sealed class _COMM_FriendInfo : XDR.IMessage
{
	/// <summary>
	/// Header value; Load throws XDRException when the first big-endian Int32 differs from it.
	/// </summary>
	public const int nMsgID = 216727530;

	/// <summary>
	/// When true, the ID header is omitted from GetLength, Save and Load; writer and reader must
	/// agree or every later field shifts.
	/// </summary>
	private bool bSubMessageFlag;

	public long llMemberNo;
	public string strNickName;
	public int nGender;
	public int nAge;
	public bool bOnline;
	public string strTodayWord;

	public _COMM_FriendInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_COMM_FriendInfo";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(_COMM_FriendInfo.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.llMemberNo);
		// Strings are measured, written and read as UTF-8, and the encoding name must stay
		// identical in all three methods.
		nLength += Serializer.GetStringLength(this.strNickName, "utf-8");
		nLength += Serializer.GetIntLength(this.nGender);
		nLength += Serializer.GetIntLength(this.nAge);
		nLength += Serializer.GetBooleanLength(this.bOnline);
		nLength += Serializer.GetStringLength(this.strTodayWord, "utf-8");

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(_COMM_FriendInfo.nMsgID));
		}

		Serializer.SaveLong(stream, this.llMemberNo);
		Serializer.SaveString(stream, this.strNickName, "utf-8");
		Serializer.SaveInt(stream, this.nGender);
		Serializer.SaveInt(stream, this.nAge);
		Serializer.SaveBoolean(stream, this.bOnline);
		Serializer.SaveString(stream, this.strTodayWord, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != _COMM_FriendInfo.nMsgID)
			{
				throw new XDR.XDRException("_COMM_FriendInfo.Load() - Invalid message identifier");
			}
		}

		// Read in exactly the Save order; reordering a field here without doing the same in Save
		// breaks the wire format.
		this.llMemberNo = Serializer.LoadLong(stream);
		this.strNickName = Serializer.LoadString(stream, "utf-8");
		this.nGender = Serializer.LoadInt(stream);
		this.nAge = Serializer.LoadInt(stream);
		this.bOnline = Serializer.LoadBoolean(stream);
		this.strTodayWord = Serializer.LoadString(stream, "utf-8");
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

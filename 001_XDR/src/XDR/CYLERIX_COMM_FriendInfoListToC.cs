/*
 * Decodes and encodes the server's friend list reply as two independent length-prefixed sequences
 * of nested messages, friend records first and extra records second. Each nested record goes
 * through Serializer.SaveMessage, LoadMessage and GetMessageLength, so its own layout lives in its
 * type. The two lists carry separate counts, and nothing here checks that they match or pairs
 * their entries.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

/// <summary>
/// Friend list, the reply to CYLERIX_COMM_FriendInfoListToS and FriendInfoListBySnoListToS: one
/// _COMM_FriendInfo per friend, and the fishing extras of the friends that have them (matched by
/// llMemberNo).
/// </summary>
public sealed class CYLERIX_COMM_FriendInfoListToC : XDR.IMessage
{
	public const int nMsgID = 268430346;

	private bool bSubMessageFlag;

	public List<_COMM_FriendInfo> vecFriendInfo = new List<_COMM_FriendInfo>();
	public List<_FISHING_FriendExtraInfoForGlobal> vecExtraInfo = new List<_FISHING_FriendExtraInfoForGlobal>();

	public CYLERIX_COMM_FriendInfoListToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_COMM_FriendInfoListToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_COMM_FriendInfoListToC.nMsgID);
		}

		// Each list adds 4 bytes for its count plus its records' lengths. Two friends and no
		// extras give the header, plus 4, plus both friend record lengths, plus 4.
		nLength += sizeof(int);
		foreach (_COMM_FriendInfo val in this.vecFriendInfo)
		{
			nLength += Serializer.GetMessageLength(val);
		}
		nLength += sizeof(int);
		foreach (_FISHING_FriendExtraInfoForGlobal val in this.vecExtraInfo)
		{
			nLength += Serializer.GetMessageLength(val);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_COMM_FriendInfoListToC.nMsgID));
		}

		stream.Write(IPAddress.HostToNetworkOrder(this.vecFriendInfo.Count));
		foreach (_COMM_FriendInfo val in this.vecFriendInfo)
		{
			Serializer.SaveMessage(stream, val);
		}
		// The second count follows directly after the last friend record, so the reader finds it
		// only if every record consumed exactly the bytes it wrote.
		stream.Write(IPAddress.HostToNetworkOrder(this.vecExtraInfo.Count));
		foreach (_FISHING_FriendExtraInfoForGlobal val in this.vecExtraInfo)
		{
			Serializer.SaveMessage(stream, val);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_COMM_FriendInfoListToC.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_COMM_FriendInfoListToC.Load() - Invalid message identifier");
			}
		}

		this.vecFriendInfo.Clear();
		int vecFriendInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < vecFriendInfoCount; ++i)
		{
			// A fresh object for each entry keeps the list's elements distinct. Reusing one
			// instance would leave every slot pointing at the last record read.
			_COMM_FriendInfo val = new _COMM_FriendInfo();
			Serializer.LoadMessage(stream, val);
			this.vecFriendInfo.Add(val);
		}
		this.vecExtraInfo.Clear();
		int vecExtraInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < vecExtraInfoCount; ++i)
		{
			_FISHING_FriendExtraInfoForGlobal val = new _FISHING_FriendExtraInfoForGlobal();
			Serializer.LoadMessage(stream, val);
			this.vecExtraInfo.Add(val);
		}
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

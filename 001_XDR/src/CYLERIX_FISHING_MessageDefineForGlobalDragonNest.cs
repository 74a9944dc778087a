/*
 * Defines a set of wire messages, each a sealed IMessage that turns its public fields into bytes
 * and back through the XDR Serializer helpers. For every class, Save and Load walk the fields in
 * one fixed order, and GetLength adds up the same pieces, so the three methods must change
 * together or sizes and reads drift out of step. When the sub-message flag is false, a message
 * opens with its constant ID as a four-byte big-endian int, which Load checks before reading the
 * body. When the flag is true, the ID is left out so the message can sit inside another. Lists and
 * maps go out as a four-byte big-endian count followed by their entries, and Load empties the
 * collection before refilling it.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

// ##############################################################################################################################
// CYLERIX_FISHING_FriendsListExtrainfoForGlobalToC
// ##############################################################################################################################
public sealed class CYLERIX_FISHING_FriendsListExtrainfoForGlobalToC : IMessage
{
	/// <summary>
	/// Written as the first four bytes of a standalone message and compared on Load, so changing it
	/// makes bytes written with the old value fail the check.
	/// </summary>
	public	const int nMsgID = 110323898;

	/// <summary>
	/// False from the constructor, so a fresh instance writes and expects the ID header. It is set
	/// true only when the message travels inside another message's body.
	/// </summary>
	private bool bSubMessageFlag;
	public int nRemainFriendVisitRewardCount;
	/// <summary>
	/// Allocated at construction because Load passes this same instance to Serializer.LoadMessage
	/// to be filled in place, rather than creating a new one. The same holds for point below.
	/// </summary>
	public _FISHING_SERVER_SocialGiftHist giftHist = new _FISHING_SERVER_SocialGiftHist();
	public _FISHING_SERVER_SocialPoint point = new _FISHING_SERVER_SocialPoint();
	
	public CYLERIX_FISHING_FriendsListExtrainfoForGlobalToC()
	{ bSubMessageFlag = false; }
	
	public override int GetID()
	{ return nMsgID; }
	
	public override String GetName()
	{ return "CYLERIX_FISHING_FriendsListExtrainfoForGlobalToC"; }
	
	/// <summary>
	/// Must total exactly the bytes Save writes, built from the same pieces: the ID header only for
	/// a standalone message, then the count, then the two nested messages.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) 
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nRemainFriendVisitRewardCount);
		nLength += Serializer.GetMessageLength(giftHist);
		nLength += Serializer.GetMessageLength(point);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) 
		{
			// HostToNetworkOrder swaps the bytes on little-endian hosts, so the ID always goes out
			// big-endian. This matches the NetworkToHostOrder read in Load.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nRemainFriendVisitRewardCount);
		Serializer.SaveMessage(stream, giftHist);
		Serializer.SaveMessage(stream, point);
	}
	
	/// <summary>
	/// Reads fields in the exact order Save writes them. The stream carries no field tags, so
	/// reordering on one side shifts every later read.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) 
		{ 
			// This local hides the constant of the same name, which is why the check below names
			// the constant through the class.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch means the stream holds another message type or is misaligned. Throwing
			// here stops the body from being read as this type.
			if (nMsgID != CYLERIX_FISHING_FriendsListExtrainfoForGlobalToC.nMsgID) 
			{ throw new XDRException("CYLERIX_FISHING_FriendsListExtrainfoForGlobalToC.Load() - Invalid message identifier"); }
		}
		nRemainFriendVisitRewardCount = Serializer.LoadInt(stream);
		Serializer.LoadMessage(stream, giftHist);
		Serializer.LoadMessage(stream, point);
	}
	
	/// <summary>
	/// Must be set the same way before GetLength, Save and Load. If the writer and reader disagree,
	/// the reader is four bytes off from the first field onward.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{ this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag()
	{ return bSubMessageFlag; }
}


// ##############################################################################################################################
// CYLERIX_FISHING_User_SocialGiftInfoToC
// ##############################################################################################################################
public sealed class CYLERIX_FISHING_User_SocialGiftInfoToC : IMessage
{
	public	const int nMsgID = 42259802;

	private bool bSubMessageFlag;
	/// <summary>
	/// Starts empty. Load replaces its contents rather than adding to them.
	/// </summary>
	public List<_FISHING_User_SocialGiftInfo> vecSocialGiftInfo = new List<_FISHING_User_SocialGiftInfo>();
	
	public CYLERIX_FISHING_User_SocialGiftInfoToC()
	{ bSubMessageFlag = false; }
	
	public override int GetID()
	{ return nMsgID; }
	
	public override String GetName()
	{ return "CYLERIX_FISHING_User_SocialGiftInfoToC"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) 
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// Counts four bytes for the element count, which Save writes as a raw int, and
		// BinaryWriter.Write(int) always emits four bytes. With three entries, the size is the ID
		// header plus 4 plus the three entry lengths; with none, it is the header plus 4.
		nLength += 4;
		foreach (IMessage message in vecSocialGiftInfo)
		{
			nLength += Serializer.GetMessageLength(message);
		}
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) 
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The count goes before the entries so Load knows how many to read. An empty list still
		// writes a count of zero.
		stream.Write(IPAddress.HostToNetworkOrder(vecSocialGiftInfo.Count));
		foreach (IMessage message in vecSocialGiftInfo)
		{
			Serializer.SaveMessage(stream, message);
		}
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) 
		{ 
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_User_SocialGiftInfoToC.nMsgID) 
			{ throw new XDRException("CYLERIX_FISHING_User_SocialGiftInfoToC.Load() - Invalid message identifier"); }
		}
		// Clearing first makes Load replace the contents, so reading several messages into one
		// instance does not pile up entries from earlier ones.
		vecSocialGiftInfo.Clear();
		// A zero or negative count makes the loop below run no times, which leaves the list empty.
		int nListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nListCount; i++)
		{
			// A new element per entry, since LoadMessage fills it in place and the list then keeps
			// that object.
			_FISHING_User_SocialGiftInfo message = new _FISHING_User_SocialGiftInfo();
			Serializer.LoadMessage(stream, message);
			vecSocialGiftInfo.Add(message);
		}
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{ this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag()
	{ return bSubMessageFlag; }
}


// ##############################################################################################################################
// CYLERIX_FISHING_User_SocialGiftSendToC
// ##############################################################################################################################
public sealed class CYLERIX_FISHING_User_SocialGiftSendToC : IMessage
{
	public	const int nMsgID = 62032282;

	private bool bSubMessageFlag;
	/// <summary>
	/// Pairs of a long key and an int value. They are written as the pair count, then each key
	/// followed by its value, in the dictionary's enumeration order; Load just adds them back in
	/// stream order.
	/// </summary>
	public Dictionary<long, int> mapSendResult = new Dictionary<long, int>();
	/// <summary>
	/// A whole info reply carried inside this message. Its layout comes from its own class through
	/// the Serializer message helpers, and it is filled in place on Load like the other nested
	/// fields.
	/// </summary>
	public CYLERIX_FISHING_User_SocialGiftInfoToC socialGiftInfo = new CYLERIX_FISHING_User_SocialGiftInfoToC();
	public _FISHING_SERVER_SocialPoint socialPoint = new _FISHING_SERVER_SocialPoint();
	
	public CYLERIX_FISHING_User_SocialGiftSendToC()
	{ bSubMessageFlag = false; }
	
	public override int GetID()
	{ return nMsgID; }
	
	public override String GetName()
	{ return "CYLERIX_FISHING_User_SocialGiftSendToC"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) 
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// Four bytes for the pair count, then per pair the key and value sizes. With two pairs,
		// that is 4 plus two long lengths plus two int lengths, before the two nested messages are
		// added.
		nLength += 4;
		foreach (KeyValuePair<long, int> pair in mapSendResult)
		{
			nLength += Serializer.GetLongLength(pair.Key);
			nLength += Serializer.GetIntLength(pair.Value);
		}
		nLength += Serializer.GetMessageLength(socialGiftInfo);
		nLength += Serializer.GetMessageLength(socialPoint);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) 
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The pair count is written raw in big-endian, just like list counts, so GetLength can add
		// a flat 4 for it.
		stream.Write(IPAddress.HostToNetworkOrder(mapSendResult.Count));
		foreach (KeyValuePair<long, int> pair in mapSendResult)
		{
			Serializer.SaveLong(stream, pair.Key);
			Serializer.SaveInt(stream, pair.Value);
		}
		Serializer.SaveMessage(stream, socialGiftInfo);
		Serializer.SaveMessage(stream, socialPoint);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) 
		{ 
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_User_SocialGiftSendToC.nMsgID) 
			{ throw new XDRException("CYLERIX_FISHING_User_SocialGiftSendToC.Load() - Invalid message identifier"); }
		}
		// Cleared so a reused instance keeps only the pairs from this stream.
		mapSendResult.Clear();
		int nMapCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nMapCount; i++)
		{
			// Key first, then value, mirroring the order inside the Save loop.
			long memberNo = Serializer.LoadLong(stream);
			int nResult = Serializer.LoadInt(stream);
			// Dictionary.Add throws ArgumentException if the stream repeats a key. The load then
			// stops partway, with the earlier pairs already in the map and the nested messages
			// unread.
			mapSendResult.Add(memberNo, nResult);
		}
		// The nested messages are read only after the whole map, matching their position in Save.
		Serializer.LoadMessage(stream, socialGiftInfo);
		Serializer.LoadMessage(stream, socialPoint);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{ this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag()
	{ return bSubMessageFlag; }
}


// ##############################################################################################################################
// CYLERIX_FISHING_SearchFriendBySnoToC
// ##############################################################################################################################
public sealed class CYLERIX_FISHING_SearchFriendBySnoToC : IMessage
{
	public	const int nMsgID = 117116218;

	private bool bSubMessageFlag;
	public int nResult;
	/// <summary>
	/// A String field is null until assigned or loaded. It is sized, written and read as UTF-8, so
	/// GetLength adds its encoded byte length, not its character count.
	/// </summary>
	public String strResult;
	public List<_FISHING_SearchFriendInfo> vecFriendInfo = new List<_FISHING_SearchFriendInfo>();
	
	public CYLERIX_FISHING_SearchFriendBySnoToC()
	{ bSubMessageFlag = false; }
	
	public override int GetID()
	{ return nMsgID; }
	
	public override String GetName()
	{ return "CYLERIX_FISHING_SearchFriendBySnoToC"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) 
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nResult);
		// Uses the same encoding name as SaveString and LoadString. Sizing with another encoding
		// would miscount any non-ASCII text and break the total.
		nLength += Serializer.GetStringLength(strResult, "utf-8");
		// Four bytes for the entry count written raw in Save, then each entry's own length.
		nLength += 4;
		foreach (IMessage message in vecFriendInfo)
		{
			nLength += Serializer.GetMessageLength(message);
		}
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) 
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nResult);
		Serializer.SaveString(stream, strResult, "utf-8");
		// The result code and text come before the list, so Load takes them first and only then
		// reads the count.
		stream.Write(IPAddress.HostToNetworkOrder(vecFriendInfo.Count));
		foreach (IMessage message in vecFriendInfo)
		{
			Serializer.SaveMessage(stream, message);
		}
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) 
		{ 
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_SearchFriendBySnoToC.nMsgID) 
			{ throw new XDRException("CYLERIX_FISHING_SearchFriendBySnoToC.Load() - Invalid message identifier"); }
		}
		nResult = Serializer.LoadInt(stream);
		strResult = Serializer.LoadString(stream, "utf-8");
		// Cleared before reading, so only this stream's entries remain after Load.
		vecFriendInfo.Clear();
		int nListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// Each pass reads one complete entry, so a count larger than the entries actually present
		// runs past the real data.
		for (int i = 0; i < nListCount; i++)
		{
			_FISHING_SearchFriendInfo message = new _FISHING_SearchFriendInfo();
			Serializer.LoadMessage(stream, message);
			vecFriendInfo.Add(message);
		}
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{ this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag()
	{ return bSubMessageFlag; }
}


// ##############################################################################################################################
// CYLERIX_FISHING_SearchFriendByNickToC
// ##############################################################################################################################
public sealed class CYLERIX_FISHING_SearchFriendByNickToC : IMessage
{
	/// <summary>
	/// The layout matches the search-by-Sno reply: result code, UTF-8 text, count, then entries.
	/// Only this ID differs, and that ID is all that tells the two apart on Load.
	/// </summary>
	public	const int nMsgID = 37704778;

	private bool bSubMessageFlag;
	public int nResult;
	public String strResult;
	public List<_FISHING_SearchFriendInfo> vecFriendInfo = new List<_FISHING_SearchFriendInfo>();
	
	public CYLERIX_FISHING_SearchFriendByNickToC()
	{ bSubMessageFlag = false; }
	
	public override int GetID()
	{ return nMsgID; }
	
	public override String GetName()
	{ return "CYLERIX_FISHING_SearchFriendByNickToC"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) 
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nResult);
		// Must use the same encoding name as the save and load calls below.
		nLength += Serializer.GetStringLength(strResult, "utf-8");
		nLength += 4;
		foreach (IMessage message in vecFriendInfo)
		{
			nLength += Serializer.GetMessageLength(message);
		}
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) 
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nResult);
		Serializer.SaveString(stream, strResult, "utf-8");
		// The count is written just before the entries, after the result code and text.
		stream.Write(IPAddress.HostToNetworkOrder(vecFriendInfo.Count));
		foreach (IMessage message in vecFriendInfo)
		{
			Serializer.SaveMessage(stream, message);
		}
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) 
		{ 
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_SearchFriendByNickToC.nMsgID) 
			{ throw new XDRException("CYLERIX_FISHING_SearchFriendByNickToC.Load() - Invalid message identifier"); }
		}
		nResult = Serializer.LoadInt(stream);
		strResult = Serializer.LoadString(stream, "utf-8");
		// Cleared so a reused instance ends up with only the entries from this stream.
		vecFriendInfo.Clear();
		int nListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nListCount; i++)
		{
			_FISHING_SearchFriendInfo message = new _FISHING_SearchFriendInfo();
			Serializer.LoadMessage(stream, message);
			vecFriendInfo.Add(message);
		}
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{ this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag()
	{ return bSubMessageFlag; }
}


// ##############################################################################################################################
// CYLERIX_FISHING_RecommendFriendListToC
// ##############################################################################################################################
public sealed class CYLERIX_FISHING_RecommendFriendListToC : IMessage
{
	/// <summary>
	/// Another reply with the result-code, text and entry-list layout. Its distinct ID is the only
	/// thing that separates it on Load from the two search replies.
	/// </summary>
	public	const int nMsgID = 12986506;

	private bool bSubMessageFlag;
	public int nResult;
	public String strResult;
	public List<_FISHING_SearchFriendInfo> vecFriendInfo = new List<_FISHING_SearchFriendInfo>();
	
	public CYLERIX_FISHING_RecommendFriendListToC()
	{ bSubMessageFlag = false; }
	
	public override int GetID()
	{ return nMsgID; }
	
	public override String GetName()
	{ return "CYLERIX_FISHING_RecommendFriendListToC"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) 
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nResult);
		nLength += Serializer.GetStringLength(strResult, "utf-8");
		// Four bytes for the raw count; an empty list still costs these four bytes.
		nLength += 4;
		foreach (IMessage message in vecFriendInfo)
		{
			nLength += Serializer.GetMessageLength(message);
		}
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) 
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nResult);
		Serializer.SaveString(stream, strResult, "utf-8");
		stream.Write(IPAddress.HostToNetworkOrder(vecFriendInfo.Count));
		foreach (IMessage message in vecFriendInfo)
		{
			Serializer.SaveMessage(stream, message);
		}
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) 
		{ 
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_RecommendFriendListToC.nMsgID) 
			{ throw new XDRException("CYLERIX_FISHING_RecommendFriendListToC.Load() - Invalid message identifier"); }
		}
		nResult = Serializer.LoadInt(stream);
		strResult = Serializer.LoadString(stream, "utf-8");
		// Cleared before reading, so loading twice into one object does not merge two lists.
		vecFriendInfo.Clear();
		int nListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nListCount; i++)
		{
			_FISHING_SearchFriendInfo message = new _FISHING_SearchFriendInfo();
			Serializer.LoadMessage(stream, message);
			vecFriendInfo.Add(message);
		}
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{ this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag()
	{ return bSubMessageFlag; }
}


// ##############################################################################################################################
// CYLERIX_FISHING_FriendGameInviteToC
// ##############################################################################################################################
public sealed class CYLERIX_FISHING_FriendGameInviteToC : IMessage
{
	/// <summary>
	/// This reply has a flat body of four fields and no collections, so its size depends only on
	/// the text length.
	/// </summary>
	public	const int nMsgID = 97167482;

	private bool bSubMessageFlag;
	public int nResult;
	public String strResult;
	public int nRemainTicketCount;
	/// <summary>
	/// Sized, saved and loaded with the long helpers. Handling it with the int helpers on one side
	/// would shift or cut off the bytes.
	/// </summary>
	public long llInviteeMemberNo;
	
	public CYLERIX_FISHING_FriendGameInviteToC()
	{ bSubMessageFlag = false; }
	
	public override int GetID()
	{ return nMsgID; }
	
	public override String GetName()
	{ return "CYLERIX_FISHING_FriendGameInviteToC"; }
	
	/// <summary>
	/// Sums the result code, the UTF-8 text, the ticket int and the invitee long in Save's order.
	/// With a standalone message, only the text part varies between instances.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) 
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nResult);
		nLength += Serializer.GetStringLength(strResult, "utf-8");
		nLength += Serializer.GetIntLength(nRemainTicketCount);
		nLength += Serializer.GetLongLength(llInviteeMemberNo);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) 
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nResult);
		Serializer.SaveString(stream, strResult, "utf-8");
		Serializer.SaveInt(stream, nRemainTicketCount);
		Serializer.SaveLong(stream, llInviteeMemberNo);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) 
		{ 
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_FriendGameInviteToC.nMsgID) 
			{ throw new XDRException("CYLERIX_FISHING_FriendGameInviteToC.Load() - Invalid message identifier"); }
		}
		nResult = Serializer.LoadInt(stream);
		// The text is read before the two numbers, as Save writes it.
		strResult = Serializer.LoadString(stream, "utf-8");
		nRemainTicketCount = Serializer.LoadInt(stream);
		llInviteeMemberNo = Serializer.LoadLong(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{ this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag()
	{ return bSubMessageFlag; }
}


// ##############################################################################################################################
// CYLERIX_FISHING_SetCharacterInfoToS
// ##############################################################################################################################
public sealed class CYLERIX_FISHING_SetCharacterInfoToS : IMessage
{
	public	const int nMsgID = 241788762;

	private bool bSubMessageFlag;
	/// <summary>
	/// Unsigned, so all three methods use the UInt helpers for it, which keeps them in step.
	/// </summary>
	public uint nCharacterGender;
	
	public CYLERIX_FISHING_SetCharacterInfoToS()
	{ bSubMessageFlag = false; }
	
	public override int GetID()
	{ return nMsgID; }
	
	public override String GetName()
	{ return "CYLERIX_FISHING_SetCharacterInfoToS"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) 
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetUIntLength(nCharacterGender);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) 
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, nCharacterGender);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) 
		{ 
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_SetCharacterInfoToS.nMsgID) 
			{ throw new XDRException("CYLERIX_FISHING_SetCharacterInfoToS.Load() - Invalid message identifier"); }
		}
		// The only body field, so when this is a sub-message, Load consumes just this value.
		nCharacterGender = Serializer.LoadUInt(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{ this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag()
	{ return bSubMessageFlag; }
}


// ##############################################################################################################################
// CYLERIX_FISHING_MoveQuestAchieveMainToS
// ##############################################################################################################################
public sealed class CYLERIX_FISHING_MoveQuestAchieveMainToS : IMessage
{
	/// <summary>
	/// Has no fields. As a standalone message its bytes are only the ID; as a sub-message,
	/// GetLength returns 0, Save writes nothing and Load reads nothing.
	/// </summary>
	public	const int nMsgID = 192082538;

	private bool bSubMessageFlag;
	
	public CYLERIX_FISHING_MoveQuestAchieveMainToS()
	{ bSubMessageFlag = false; }
	
	public override int GetID()
	{ return nMsgID; }
	
	public override String GetName()
	{ return "CYLERIX_FISHING_MoveQuestAchieveMainToS"; }
	
	/// <summary>
	/// Returns only the ID size, or 0 when flagged as a sub-message.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) 
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) 
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}
	
	/// <summary>
	/// Only checks the ID, because there is no body to read.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) 
		{ 
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_MoveQuestAchieveMainToS.nMsgID) 
			{ throw new XDRException("CYLERIX_FISHING_MoveQuestAchieveMainToS.Load() - Invalid message identifier"); }
		}
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{ this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag()
	{ return bSubMessageFlag; }
}


// ##############################################################################################################################
// CYLERIX_FISHING_MoveAcuariumToS
// ##############################################################################################################################
public sealed class CYLERIX_FISHING_MoveAcuariumToS : IMessage
{
	/// <summary>
	/// Another message with no fields, whose only content is its ID; that ID is all Load uses to
	/// tell it from the other empty messages.
	/// </summary>
	public	const int nMsgID = 146918314;

	private bool bSubMessageFlag;
	
	public CYLERIX_FISHING_MoveAcuariumToS()
	{ bSubMessageFlag = false; }
	
	public override int GetID()
	{ return nMsgID; }
	
	public override String GetName()
	{ return "CYLERIX_FISHING_MoveAcuariumToS"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) 
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) 
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) 
		{ 
			// Consumes exactly the four ID bytes and nothing more.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_MoveAcuariumToS.nMsgID) 
			{ throw new XDRException("CYLERIX_FISHING_MoveAcuariumToS.Load() - Invalid message identifier"); }
		}
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{ this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag()
	{ return bSubMessageFlag; }
}


// ##############################################################################################################################
// CYLERIX_FISHING_TutorialFinishToS
// ##############################################################################################################################
public sealed class CYLERIX_FISHING_TutorialFinishToS : IMessage
{
	/// <summary>
	/// No fields. Sending it conveys only its ID, and as a sub-message it takes up no bytes at all.
	/// </summary>
	public	const int nMsgID = 14691834;

	private bool bSubMessageFlag;
	
	public CYLERIX_FISHING_TutorialFinishToS()
	{ bSubMessageFlag = false; }
	
	public override int GetID()
	{ return nMsgID; }
	
	public override String GetName()
	{ return "CYLERIX_FISHING_TutorialFinishToS"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) 
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) 
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) 
		{ 
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_TutorialFinishToS.nMsgID) 
			{ throw new XDRException("CYLERIX_FISHING_TutorialFinishToS.Load() - Invalid message identifier"); }
		}
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{ this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag()
	{ return bSubMessageFlag; }
}


// ##############################################################################################################################
// CYLERIX_FISHING_MoveGameMainToS
// ##############################################################################################################################
public sealed class CYLERIX_FISHING_MoveGameMainToS : IMessage
{
	/// <summary>
	/// Empty body like the other field-less messages. Only the ID check in Load gives it any
	/// content.
	/// </summary>
	public	const int nMsgID = 258755338;

	private bool bSubMessageFlag;
	
	public CYLERIX_FISHING_MoveGameMainToS()
	{ bSubMessageFlag = false; }
	
	public override int GetID()
	{ return nMsgID; }
	
	public override String GetName()
	{ return "CYLERIX_FISHING_MoveGameMainToS"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) 
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) 
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) 
		{ 
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Any other ID throws here, even though no further bytes would be read.
			if (nMsgID != CYLERIX_FISHING_MoveGameMainToS.nMsgID) 
			{ throw new XDRException("CYLERIX_FISHING_MoveGameMainToS.Load() - Invalid message identifier"); }
		}
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{ this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag()
	{ return bSubMessageFlag; }
}


// ##############################################################################################################################
// CYLERIX_FISHING_Enter_FisheryInfoToS
// ##############################################################################################################################
public sealed class CYLERIX_FISHING_Enter_FisheryInfoToS : IMessage
{
	public	const int nMsgID = 95230538;

	private bool bSubMessageFlag;
    /// <summary>
    /// Written before the fishery id. Both are plain ints, so swapping their order on one side
    /// would go unnoticed on Load and the two values would trade places.
    /// </summary>
    public int nFishingCompetitionType;
	public int nFisheryId;
	
	public CYLERIX_FISHING_Enter_FisheryInfoToS()
	{ bSubMessageFlag = false; }
	
	public override int GetID()
	{ return nMsgID; }
	
	public override String GetName()
	{ return "CYLERIX_FISHING_Enter_FisheryInfoToS"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) 
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
        // Two int sizes after the optional header, in the same order Save writes them.
        nLength += Serializer.GetIntLength(nFishingCompetitionType);
        nLength += Serializer.GetIntLength(nFisheryId);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) 
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
        Serializer.SaveInt(stream, nFishingCompetitionType);
        Serializer.SaveInt(stream, nFisheryId);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) 
		{ 
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_FISHING_Enter_FisheryInfoToS.nMsgID) 
			{ throw new XDRException("CYLERIX_FISHING_Enter_FisheryInfoToS.Load() - Invalid message identifier"); }
		}
        // Read in the same order as Save: competition type first, then fishery id.
        nFishingCompetitionType = Serializer.LoadInt(stream);
        nFisheryId = Serializer.LoadInt(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{ this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag()
	{ return bSubMessageFlag; }
}


// ##############################################################################################################################
// CYLERIX_FISHING_EXIT_FisheryInfoToS
// ##############################################################################################################################
public sealed class CYLERIX_FISHING_EXIT_FisheryInfoToS : IMessage
{
	/// <summary>
	/// No fields. Its bytes are just this ID when standalone, and nothing when it is carried as a
	/// sub-message.
	/// </summary>
	public	const int nMsgID = 1150266;

	private bool bSubMessageFlag;
	
	public CYLERIX_FISHING_EXIT_FisheryInfoToS()
	{ bSubMessageFlag = false; }
	
	public override int GetID()
	{ return nMsgID; }
	
	public override String GetName()
	{ return "CYLERIX_FISHING_EXIT_FisheryInfoToS"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) 
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) 
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) 
		{ 
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch throws before anything else is read, leaving the stream just past the
			// four ID bytes.
			if (nMsgID != CYLERIX_FISHING_EXIT_FisheryInfoToS.nMsgID) 
			{ throw new XDRException("CYLERIX_FISHING_EXIT_FisheryInfoToS.Load() - Invalid message identifier"); }
		}
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{ this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag()
	{ return bSubMessageFlag; }
}

/// <summary>
/// Defines the fishing-competition and one-day-goods wire messages. Each implements XDR.IMessage in
/// the same way: a constant identifier, public fields, and GetLength, Save and Load methods that
/// walk the fields in one fixed order. Save writes a big-endian identifier first unless the
/// sub-message flag is set, then each field through XDR.Translator.Serializer. Load reads that
/// identifier back, throws XDRException on a mismatch, and fills the fields in the same order.
/// Three messages carry linked lists of other messages, written as a four-byte big-endian count
/// followed by each element through SaveMessage.
/// </summary>
public sealed class _FISHING_FishingCompetitionDefaultInfo : XDR.IMessage {
	/// <summary>
	/// Load rejects any identifier other than this one, so data written under a different value
	/// cannot be read by this class.
	/// </summary>
	public const int nMsgID = 59005642; 
	/// <summary>
	/// When true, GetLength, Save and Load all skip the identifier. The writer and the reader must
	/// agree on this flag. If they don't, the reader either takes four field bytes as the
	/// identifier or reads the identifier as the first field, and every later field lands four
	/// bytes out of place.
	/// </summary>
	private bool bSubMessageFlag = false;
	public long llRareBaitItemId; 
	public long llBiggestBaitItemId; 
	public long llDefaultHonor; 
	public long llRareCatchHonor; 
/// <summary>
/// This is the only int among this message's fields; every other field is a long. Its Serializer
/// calls in GetLength, Save and Load therefore differ from those of its neighbours.
/// </summary>
public int nTotalFishCount; 
public long llBiggestRewardHonor1st; 
public long llBiggestRewardHonor2nd; 
public long llBiggestRewardHonor3rd; 
public long llMajorityRewardHonor1st; 
public long llMajorityRewardHonor2nd; 
public long llMajorityRewardHonor3rd; 
public long llSeasonRewardHonor1st; 
public long llSeasonRewardHonor2nd; 
public long llSeasonRewardHonor3rd; 
	
	public
	_FISHING_FishingCompetitionDefaultInfo( ) {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "_FISHING_FishingCompetitionDefaultInfo";
	}
	
	/// <summary>
	/// Adds the serializer's size for each field in Save's order, and includes the identifier's
	/// size only when the flag is clear. With the flag set, the result covers the fields alone.
	/// </summary>
	public override int GetLength() {
		int _nLength = 0;
		if (!bSubMessageFlag) {
			_nLength += XDR.Translator.Serializer.GetIntLength (nMsgID);
		}
		_nLength += XDR.Translator.Serializer.GetLongLength (llRareBaitItemId);
		_nLength += XDR.Translator.Serializer.GetLongLength (llBiggestBaitItemId);
		_nLength += XDR.Translator.Serializer.GetLongLength (llDefaultHonor);
		_nLength += XDR.Translator.Serializer.GetLongLength (llRareCatchHonor);
_nLength += XDR.Translator.Serializer.GetIntLength (nTotalFishCount);
_nLength += XDR.Translator.Serializer.GetLongLength (llBiggestRewardHonor1st);
_nLength += XDR.Translator.Serializer.GetLongLength (llBiggestRewardHonor2nd);
_nLength += XDR.Translator.Serializer.GetLongLength (llBiggestRewardHonor3rd);
_nLength += XDR.Translator.Serializer.GetLongLength (llMajorityRewardHonor1st);
_nLength += XDR.Translator.Serializer.GetLongLength (llMajorityRewardHonor2nd);
_nLength += XDR.Translator.Serializer.GetLongLength (llMajorityRewardHonor3rd);
_nLength += XDR.Translator.Serializer.GetLongLength (llSeasonRewardHonor1st);
_nLength += XDR.Translator.Serializer.GetLongLength (llSeasonRewardHonor2nd);
_nLength += XDR.Translator.Serializer.GetLongLength (llSeasonRewardHonor3rd);

		return _nLength;
	}
	
	/// <summary>
	/// The identifier goes through BinaryWriter.Write after conversion to network (big-endian) byte
	/// order, not through SaveInt. Everything below is the wire layout, and Load must mirror it
	/// line for line.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write (System.Net.IPAddress.HostToNetworkOrder (nMsgID));
		}
		XDR.Translator.Serializer.SaveLong( stream, llRareBaitItemId );
		XDR.Translator.Serializer.SaveLong( stream, llBiggestBaitItemId );
		XDR.Translator.Serializer.SaveLong( stream, llDefaultHonor );
		XDR.Translator.Serializer.SaveLong( stream, llRareCatchHonor );
XDR.Translator.Serializer.SaveInt( stream, nTotalFishCount );
XDR.Translator.Serializer.SaveLong( stream, llBiggestRewardHonor1st );
XDR.Translator.Serializer.SaveLong( stream, llBiggestRewardHonor2nd );
XDR.Translator.Serializer.SaveLong( stream, llBiggestRewardHonor3rd );
XDR.Translator.Serializer.SaveLong( stream, llMajorityRewardHonor1st );
XDR.Translator.Serializer.SaveLong( stream, llMajorityRewardHonor2nd );
XDR.Translator.Serializer.SaveLong( stream, llMajorityRewardHonor3rd );
XDR.Translator.Serializer.SaveLong( stream, llSeasonRewardHonor1st );
XDR.Translator.Serializer.SaveLong( stream, llSeasonRewardHonor2nd );
XDR.Translator.Serializer.SaveLong( stream, llSeasonRewardHonor3rd );

	}
	
	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			// The identifier is read raw and converted from network order, matching how Save
			// writes it, rather than being read through Serializer.LoadInt.
			int _nMsgID = System.Net.IPAddress.NetworkToHostOrder ( stream.ReadInt32() );
			// This check runs before any field is assigned, so a rejected identifier leaves the
			// object's previous values untouched. A failure partway through the fields below
			// leaves the fields read so far already overwritten.
			if (_nMsgID != nMsgID) { 
				throw new XDR.XDRException("_FISHING_FishingCompetitionDefaultInfo.Load() - Invalid message identifier"); 
			} 
		}
		llRareBaitItemId = XDR.Translator.Serializer.LoadLong( stream );
		llBiggestBaitItemId = XDR.Translator.Serializer.LoadLong( stream );
		llDefaultHonor = XDR.Translator.Serializer.LoadLong( stream );
		llRareCatchHonor = XDR.Translator.Serializer.LoadLong( stream );
nTotalFishCount = XDR.Translator.Serializer.LoadInt( stream );
llBiggestRewardHonor1st = XDR.Translator.Serializer.LoadLong( stream );
llBiggestRewardHonor2nd = XDR.Translator.Serializer.LoadLong( stream );
llBiggestRewardHonor3rd = XDR.Translator.Serializer.LoadLong( stream );
llMajorityRewardHonor1st = XDR.Translator.Serializer.LoadLong( stream );
llMajorityRewardHonor2nd = XDR.Translator.Serializer.LoadLong( stream );
llMajorityRewardHonor3rd = XDR.Translator.Serializer.LoadLong( stream );
llSeasonRewardHonor1st = XDR.Translator.Serializer.LoadLong( stream );
llSeasonRewardHonor2nd = XDR.Translator.Serializer.LoadLong( stream );
llSeasonRewardHonor3rd = XDR.Translator.Serializer.LoadLong( stream );

	}

	/// <summary>
	/// This setting changes all three of GetLength, Save and Load. Set it before computing a
	/// length, and don't change it between GetLength and Save, or the computed length will not
	/// match the bytes written.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
};
/// <summary>
/// One entry of a ranking list. It holds a rank, a user name string, a float size and an int count.
/// _FISHING_MainFishingCompetitionInfo and _FISHING_FishingCompetitionLastResult store these as
/// list elements.
/// </summary>
public sealed class _FISHING_FishingCompetitionRank : XDR.IMessage {
	public const int nMsgID = 149696218; 
	private bool bSubMessageFlag = false;
	public int nRanking; 
public string strUserName; 
public float fFishSize; 
public int nFishCount; 
	
	public
	_FISHING_FishingCompetitionRank( ) {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "_FISHING_FishingCompetitionRank";
	}
	
	public override int GetLength() {
		int _nLength = 0;
		if (!bSubMessageFlag) {
			_nLength += XDR.Translator.Serializer.GetIntLength (nMsgID);
		}
		_nLength += XDR.Translator.Serializer.GetIntLength (nRanking);
// The string's size is computed from strUserName and the encoding name, so the length must be
// recomputed whenever the name changes. The same "utf-8" name appears in SaveString and
// LoadString, and all three must change together.
_nLength += XDR.Translator.Serializer.GetStringLength (strUserName, "utf-8");
_nLength += XDR.Translator.Serializer.GetFloatLength (fFishSize);
_nLength += XDR.Translator.Serializer.GetIntLength (nFishCount);

		return _nLength;
	}
	
	/// <summary>
	/// Writes the rank, name, size and count in this order. GetLength above and Load below use
	/// exactly the same sequence.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write (System.Net.IPAddress.HostToNetworkOrder (nMsgID));
		}
		XDR.Translator.Serializer.SaveInt( stream, nRanking );
XDR.Translator.Serializer.SaveString( stream, strUserName, "utf-8" );
XDR.Translator.Serializer.SaveFloat( stream, fFishSize );
XDR.Translator.Serializer.SaveInt( stream, nFishCount );

	}
	
	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			int _nMsgID = System.Net.IPAddress.NetworkToHostOrder ( stream.ReadInt32() );
			if (_nMsgID != nMsgID) { 
				throw new XDR.XDRException("_FISHING_FishingCompetitionRank.Load() - Invalid message identifier"); 
			} 
		}
		// The fields are read in Save's order. The string sits between two fixed fields, so
		// fFishSize and nFishCount can only be read after the name has been consumed.
		nRanking = XDR.Translator.Serializer.LoadInt( stream );
strUserName = XDR.Translator.Serializer.LoadString( stream, "utf-8" );
fFishSize = XDR.Translator.Serializer.LoadFloat( stream );
nFishCount = XDR.Translator.Serializer.LoadInt( stream );

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
};
/// <summary>
/// Carries the current user's competition standing, a ranking list and per-place reward values. The
/// list sits between fixed fields, so nRemainCount and the reward fields can only be reached by
/// reading every list element first.
/// </summary>
public sealed class _FISHING_MainFishingCompetitionInfo : XDR.IMessage {
	public const int nMsgID = 87510074; 
	private bool bSubMessageFlag = false;
	public int nCompetitionID; 
public bool bIsJoinCompetition; 
public int nUserRanking; 
public float fUserFishSize; 
public int nUserFishCount; 
	/// <summary>
	/// Created at construction, so GetLength and Save work on an empty list without setup. Load
	/// clears and refills this same instance rather than replacing it, so any outside reference to
	/// the list sees the loaded entries.
	/// </summary>
	public System.Collections.Generic.LinkedList<_FISHING_FishingCompetitionRank> lstFishingCompetitionRank = new System.Collections.Generic.LinkedList<_FISHING_FishingCompetitionRank>();
public int nRemainCount; 
public long llRewardGold1st; 
public long llRewardGold2nd; 
public long llRewardGold3rd; 
	
	public
	_FISHING_MainFishingCompetitionInfo( ) {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "_FISHING_MainFishingCompetitionInfo";
	}
	
	public override int GetLength() {
		int _nLength = 0;
		if (!bSubMessageFlag) {
			_nLength += XDR.Translator.Serializer.GetIntLength (nMsgID);
		}
		_nLength += XDR.Translator.Serializer.GetIntLength (nCompetitionID);
_nLength += XDR.Translator.Serializer.GetBooleanLength (bIsJoinCompetition);
_nLength += XDR.Translator.Serializer.GetIntLength (nUserRanking);
_nLength += XDR.Translator.Serializer.GetFloatLength (fUserFishSize);
_nLength += XDR.Translator.Serializer.GetIntLength (nUserFishCount);
		// These four bytes are the element count that Save writes with BinaryWriter.Write(int),
		// which always writes four bytes. For an empty list, the list part of the length is just
		// these 4.
		_nLength += 4;
// Each element adds whatever GetMessageLength reports for it. For two ranks reporting lengths a
// and b, the list part totals 4 + a + b.
foreach( XDR.IMessage _msg in lstFishingCompetitionRank ) {
	_nLength += XDR.Translator.Serializer.GetMessageLength( _msg );
}
_nLength += XDR.Translator.Serializer.GetIntLength (nRemainCount);
_nLength += XDR.Translator.Serializer.GetLongLength (llRewardGold1st);
_nLength += XDR.Translator.Serializer.GetLongLength (llRewardGold2nd);
_nLength += XDR.Translator.Serializer.GetLongLength (llRewardGold3rd);

		return _nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write (System.Net.IPAddress.HostToNetworkOrder (nMsgID));
		}
		XDR.Translator.Serializer.SaveInt( stream, nCompetitionID );
XDR.Translator.Serializer.SaveBoolean( stream, bIsJoinCompetition );
XDR.Translator.Serializer.SaveInt( stream, nUserRanking );
XDR.Translator.Serializer.SaveFloat( stream, fUserFishSize );
XDR.Translator.Serializer.SaveInt( stream, nUserFishCount );
// The count is written raw in network order rather than through SaveInt, so a list of two ranks is
// preceded by the bytes 00 00 00 02.
stream.Write( System.Net.IPAddress.HostToNetworkOrder( lstFishingCompetitionRank.Count ) );
foreach( XDR.IMessage _msg in lstFishingCompetitionRank ) {
	XDR.Translator.Serializer.SaveMessage( stream, _msg );
}
XDR.Translator.Serializer.SaveInt( stream, nRemainCount );
XDR.Translator.Serializer.SaveLong( stream, llRewardGold1st );
XDR.Translator.Serializer.SaveLong( stream, llRewardGold2nd );
XDR.Translator.Serializer.SaveLong( stream, llRewardGold3rd );

	}
	
	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			int _nMsgID = System.Net.IPAddress.NetworkToHostOrder ( stream.ReadInt32() );
			if (_nMsgID != nMsgID) { 
				throw new XDR.XDRException("_FISHING_MainFishingCompetitionInfo.Load() - Invalid message identifier"); 
			} 
		}
		nCompetitionID = XDR.Translator.Serializer.LoadInt( stream );
bIsJoinCompetition = XDR.Translator.Serializer.LoadBoolean( stream );
nUserRanking = XDR.Translator.Serializer.LoadInt( stream );
fUserFishSize = XDR.Translator.Serializer.LoadFloat( stream );
nUserFishCount = XDR.Translator.Serializer.LoadInt( stream );
// Clearing first keeps a second Load on the same object from appending to the entries left by the
// first one.
lstFishingCompetitionRank.Clear();
// The loop reads exactly this many elements before moving on to nRemainCount. A count of zero or
// less skips the loop and leaves the list empty.
int lstFishingCompetitionRank_size = (System.Net.IPAddress.NetworkToHostOrder ( stream.ReadInt32() ));
for (int i = 0; i < lstFishingCompetitionRank_size; i++) {
	// A new element is made on each pass, so every list node holds its own object, and LoadMessage
	// fills it from the stream.
	_FISHING_FishingCompetitionRank _msg = new _FISHING_FishingCompetitionRank();
	XDR.Translator.Serializer.LoadMessage( stream, _msg );
	lstFishingCompetitionRank.AddLast( _msg );
}
// These fields are read only after all ranking elements, matching where Save writes them.
nRemainCount = XDR.Translator.Serializer.LoadInt( stream );
llRewardGold1st = XDR.Translator.Serializer.LoadLong( stream );
llRewardGold2nd = XDR.Translator.Serializer.LoadLong( stream );
llRewardGold3rd = XDR.Translator.Serializer.LoadLong( stream );

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
};
/// <summary>
/// A past competition result for one entry: a sequence value, the competition id, the placing, the
/// size and count, and open and close values. It has no list, so its layout is a fixed run of
/// fields in declaration order.
/// </summary>
public sealed class _FISHING_FishingCompetitionAwardRecord : XDR.IMessage {
	public const int nMsgID = 30740890; 
	private bool bSubMessageFlag = false;
	public long llCompetitionSeq; 
public int nCompetitionID; 
public int nRanking; 
public float fFishSize; 
public int nFishCount; 
/// <summary>
/// Both open and close values travel as plain longs. Nothing here converts them to or from a time
/// type, so sender and receiver must agree on what they mean.
/// </summary>
public long llOpenDate; 
public long llCloseDate; 
	
	public
	_FISHING_FishingCompetitionAwardRecord( ) {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "_FISHING_FishingCompetitionAwardRecord";
	}
	
	/// <summary>
	/// Longs, ints and a float are mixed in this message. Each one goes through its own type's
	/// length call, and the order here must match Save.
	/// </summary>
	public override int GetLength() {
		int _nLength = 0;
		if (!bSubMessageFlag) {
			_nLength += XDR.Translator.Serializer.GetIntLength (nMsgID);
		}
		_nLength += XDR.Translator.Serializer.GetLongLength (llCompetitionSeq);
_nLength += XDR.Translator.Serializer.GetIntLength (nCompetitionID);
_nLength += XDR.Translator.Serializer.GetIntLength (nRanking);
_nLength += XDR.Translator.Serializer.GetFloatLength (fFishSize);
_nLength += XDR.Translator.Serializer.GetIntLength (nFishCount);
_nLength += XDR.Translator.Serializer.GetLongLength (llOpenDate);
_nLength += XDR.Translator.Serializer.GetLongLength (llCloseDate);

		return _nLength;
	}
	
	/// <summary>
	/// Writes llCompetitionSeq first and the two long values last, with the ints and the float in
	/// between, exactly as Load reads them.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write (System.Net.IPAddress.HostToNetworkOrder (nMsgID));
		}
		XDR.Translator.Serializer.SaveLong( stream, llCompetitionSeq );
XDR.Translator.Serializer.SaveInt( stream, nCompetitionID );
XDR.Translator.Serializer.SaveInt( stream, nRanking );
XDR.Translator.Serializer.SaveFloat( stream, fFishSize );
XDR.Translator.Serializer.SaveInt( stream, nFishCount );
XDR.Translator.Serializer.SaveLong( stream, llOpenDate );
XDR.Translator.Serializer.SaveLong( stream, llCloseDate );

	}
	
	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			int _nMsgID = System.Net.IPAddress.NetworkToHostOrder ( stream.ReadInt32() );
			if (_nMsgID != nMsgID) { 
				throw new XDR.XDRException("_FISHING_FishingCompetitionAwardRecord.Load() - Invalid message identifier"); 
			} 
		}
		// The fields are read in Save's order. Putting the long llCompetitionSeq after an int
		// would shift every later field.
		llCompetitionSeq = XDR.Translator.Serializer.LoadLong( stream );
nCompetitionID = XDR.Translator.Serializer.LoadInt( stream );
nRanking = XDR.Translator.Serializer.LoadInt( stream );
fFishSize = XDR.Translator.Serializer.LoadFloat( stream );
nFishCount = XDR.Translator.Serializer.LoadInt( stream );
llOpenDate = XDR.Translator.Serializer.LoadLong( stream );
llCloseDate = XDR.Translator.Serializer.LoadLong( stream );

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
};
/// <summary>
/// A four-field record: a long sequence value, an int competition id, and two longs. Load must read
/// them in the same long, int, long, long order that Save writes.
/// </summary>
public sealed class _FISHING_RareFishingCompetitionRewardRecord : XDR.IMessage {
	public const int nMsgID = 242334842; 
	private bool bSubMessageFlag = false;
	public long llCompetitionSeq; 
public int nCompetitionID; 
public long llCatchDate; 
public long llRewardDate; 
	
	public
	_FISHING_RareFishingCompetitionRewardRecord( ) {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "_FISHING_RareFishingCompetitionRewardRecord";
	}
	
	/// <summary>
	/// The identifier's size is counted only for a standalone message. As a sub-message, the length
	/// is just the four fields.
	/// </summary>
	public override int GetLength() {
		int _nLength = 0;
		if (!bSubMessageFlag) {
			_nLength += XDR.Translator.Serializer.GetIntLength (nMsgID);
		}
		_nLength += XDR.Translator.Serializer.GetLongLength (llCompetitionSeq);
_nLength += XDR.Translator.Serializer.GetIntLength (nCompetitionID);
_nLength += XDR.Translator.Serializer.GetLongLength (llCatchDate);
_nLength += XDR.Translator.Serializer.GetLongLength (llRewardDate);

		return _nLength;
	}
	
	/// <summary>
	/// Writes the identifier (unless the flag is set), then the four fields in declaration order.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write (System.Net.IPAddress.HostToNetworkOrder (nMsgID));
		}
		XDR.Translator.Serializer.SaveLong( stream, llCompetitionSeq );
XDR.Translator.Serializer.SaveInt( stream, nCompetitionID );
XDR.Translator.Serializer.SaveLong( stream, llCatchDate );
XDR.Translator.Serializer.SaveLong( stream, llRewardDate );

	}
	
	/// <summary>
	/// The identifier check happens first, as in every message here. Then the four fields are read
	/// in the order Save wrote them.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			int _nMsgID = System.Net.IPAddress.NetworkToHostOrder ( stream.ReadInt32() );
			if (_nMsgID != nMsgID) { 
				throw new XDR.XDRException("_FISHING_RareFishingCompetitionRewardRecord.Load() - Invalid message identifier"); 
			} 
		}
		llCompetitionSeq = XDR.Translator.Serializer.LoadLong( stream );
nCompetitionID = XDR.Translator.Serializer.LoadInt( stream );
llCatchDate = XDR.Translator.Serializer.LoadLong( stream );
llRewardDate = XDR.Translator.Serializer.LoadLong( stream );

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
};
/// <summary>
/// Uses the same ranking list element type as _FISHING_MainFishingCompetitionInfo. It starts with
/// llCompetitionSeq and ends with the open and close longs instead of the remain count and reward
/// fields.
/// </summary>
public sealed class _FISHING_FishingCompetitionLastResult : XDR.IMessage {
	public const int nMsgID = 10156810; 
	private bool bSubMessageFlag = false;
	public long llCompetitionSeq; 
public int nCompetitonID; 
public int nUserRanking; 
public float fUserFishSize; 
public int nUserFishCount; 
	/// <summary>
	/// Load clears and refills this instance, so it never holds entries from an earlier read mixed
	/// with new ones.
	/// </summary>
	public System.Collections.Generic.LinkedList<_FISHING_FishingCompetitionRank> lstFishingCompetitionRank = new System.Collections.Generic.LinkedList<_FISHING_FishingCompetitionRank>();
public long llOpenDate; 
public long llCloseDate; 
	
	public
	_FISHING_FishingCompetitionLastResult( ) {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "_FISHING_FishingCompetitionLastResult";
	}
	
	public override int GetLength() {
		int _nLength = 0;
		if (!bSubMessageFlag) {
			_nLength += XDR.Translator.Serializer.GetIntLength (nMsgID);
		}
		_nLength += XDR.Translator.Serializer.GetLongLength (llCompetitionSeq);
_nLength += XDR.Translator.Serializer.GetIntLength (nCompetitonID);
_nLength += XDR.Translator.Serializer.GetIntLength (nUserRanking);
_nLength += XDR.Translator.Serializer.GetFloatLength (fUserFishSize);
_nLength += XDR.Translator.Serializer.GetIntLength (nUserFishCount);
		// The four-byte element count that precedes the list elements. For an empty list, only
		// these 4 are added.
		_nLength += 4;
foreach( XDR.IMessage _msg in lstFishingCompetitionRank ) {
	// Each element's length is whatever GetMessageLength reports. That value must match what
	// SaveMessage writes for the same element, or the total will be wrong.
	_nLength += XDR.Translator.Serializer.GetMessageLength( _msg );
}
_nLength += XDR.Translator.Serializer.GetLongLength (llOpenDate);
_nLength += XDR.Translator.Serializer.GetLongLength (llCloseDate);

		return _nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write (System.Net.IPAddress.HostToNetworkOrder (nMsgID));
		}
		XDR.Translator.Serializer.SaveLong( stream, llCompetitionSeq );
XDR.Translator.Serializer.SaveInt( stream, nCompetitonID );
XDR.Translator.Serializer.SaveInt( stream, nUserRanking );
XDR.Translator.Serializer.SaveFloat( stream, fUserFishSize );
XDR.Translator.Serializer.SaveInt( stream, nUserFishCount );
// The count comes from the list's Count at the moment of writing. Changing the list between
// GetLength and Save makes the earlier length stale.
stream.Write( System.Net.IPAddress.HostToNetworkOrder( lstFishingCompetitionRank.Count ) );
foreach( XDR.IMessage _msg in lstFishingCompetitionRank ) {
	XDR.Translator.Serializer.SaveMessage( stream, _msg );
}
XDR.Translator.Serializer.SaveLong( stream, llOpenDate );
XDR.Translator.Serializer.SaveLong( stream, llCloseDate );

	}
	
	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			int _nMsgID = System.Net.IPAddress.NetworkToHostOrder ( stream.ReadInt32() );
			if (_nMsgID != nMsgID) { 
				throw new XDR.XDRException("_FISHING_FishingCompetitionLastResult.Load() - Invalid message identifier"); 
			} 
		}
		llCompetitionSeq = XDR.Translator.Serializer.LoadLong( stream );
nCompetitonID = XDR.Translator.Serializer.LoadInt( stream );
nUserRanking = XDR.Translator.Serializer.LoadInt( stream );
fUserFishSize = XDR.Translator.Serializer.LoadFloat( stream );
nUserFishCount = XDR.Translator.Serializer.LoadInt( stream );
// Empties the list before refilling it, so repeated Load calls replace the contents instead of
// accumulating them.
lstFishingCompetitionRank.Clear();
// The loop reads exactly this many elements before moving on to llOpenDate. A count of zero or
// less leaves the list empty.
int lstFishingCompetitionRank_size = (System.Net.IPAddress.NetworkToHostOrder ( stream.ReadInt32() ));
for (int i = 0; i < lstFishingCompetitionRank_size; i++) {
	// A fresh element per iteration, built by its constructor with the sub-message flag false
	// before LoadMessage fills it.
	_FISHING_FishingCompetitionRank _msg = new _FISHING_FishingCompetitionRank();
	XDR.Translator.Serializer.LoadMessage( stream, _msg );
	lstFishingCompetitionRank.AddLast( _msg );
}
// Read after the whole list, matching Save's order.
llOpenDate = XDR.Translator.Serializer.LoadLong( stream );
llCloseDate = XDR.Translator.Serializer.LoadLong( stream );

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
};
/// <summary>
/// One entry of _ONEDAY_TABLE: a long id followed by two int values. Its layout is a fixed run of
/// these three fields.
/// </summary>
public sealed class _ONEDAY_GOODS : XDR.IMessage {
	public const int nMsgID = 228993626; 
	private bool bSubMessageFlag = false;
	public long llOneDayID; 
public int nFishType; 
public int nFishAddValueRatio; 
	
	public
	_ONEDAY_GOODS( ) {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "_ONEDAY_GOODS";
	}
	
	/// <summary>
	/// With the flag set, this is just one long's size plus two ints' sizes, with no identifier.
	/// </summary>
	public override int GetLength() {
		int _nLength = 0;
		if (!bSubMessageFlag) {
			_nLength += XDR.Translator.Serializer.GetIntLength (nMsgID);
		}
		_nLength += XDR.Translator.Serializer.GetLongLength (llOneDayID);
_nLength += XDR.Translator.Serializer.GetIntLength (nFishType);
_nLength += XDR.Translator.Serializer.GetIntLength (nFishAddValueRatio);

		return _nLength;
	}
	
	/// <summary>
	/// Writes the long first, then the two ints, in the order Load reads them.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write (System.Net.IPAddress.HostToNetworkOrder (nMsgID));
		}
		XDR.Translator.Serializer.SaveLong( stream, llOneDayID );
XDR.Translator.Serializer.SaveInt( stream, nFishType );
XDR.Translator.Serializer.SaveInt( stream, nFishAddValueRatio );

	}
	
	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			int _nMsgID = System.Net.IPAddress.NetworkToHostOrder ( stream.ReadInt32() );
			if (_nMsgID != nMsgID) { 
				throw new XDR.XDRException("_ONEDAY_GOODS.Load() - Invalid message identifier"); 
			} 
		}
		llOneDayID = XDR.Translator.Serializer.LoadLong( stream );
nFishType = XDR.Translator.Serializer.LoadInt( stream );
nFishAddValueRatio = XDR.Translator.Serializer.LoadInt( stream );

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
};
/// <summary>
/// A message whose only payload is a list of _ONEDAY_GOODS. With an empty list, a standalone table
/// is the identifier followed by a zero count.
/// </summary>
public sealed class _ONEDAY_TABLE : XDR.IMessage {
	public const int nMsgID = 55540346; 
	private bool bSubMessageFlag = false;
	/// <summary>
	/// Created at construction, and cleared and refilled in place by Load.
	/// </summary>
	public System.Collections.Generic.LinkedList<_ONEDAY_GOODS> lstOneDayGoods = new System.Collections.Generic.LinkedList<_ONEDAY_GOODS>();
	
	public
	_ONEDAY_TABLE( ) {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "_ONEDAY_TABLE";
	}
	
	public override int GetLength() {
		int _nLength = 0;
		if (!bSubMessageFlag) {
			_nLength += XDR.Translator.Serializer.GetIntLength (nMsgID);
		}
		// For the whole table, the length is the identifier size (when not a sub-message), plus 4,
		// plus each element's GetMessageLength. An empty table adds just the 4.
		_nLength += 4;
foreach( XDR.IMessage _msg in lstOneDayGoods ) {
	_nLength += XDR.Translator.Serializer.GetMessageLength( _msg );
}

		return _nLength;
	}
	
	public override void Save(System.IO.BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write (System.Net.IPAddress.HostToNetworkOrder (nMsgID));
		}
		// The count is written as a raw big-endian int, so three goods give the bytes 00 00 00 03,
		// followed by each element through SaveMessage.
		stream.Write( System.Net.IPAddress.HostToNetworkOrder( lstOneDayGoods.Count ) );
foreach( XDR.IMessage _msg in lstOneDayGoods ) {
	XDR.Translator.Serializer.SaveMessage( stream, _msg );
}

	}
	
	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			int _nMsgID = System.Net.IPAddress.NetworkToHostOrder ( stream.ReadInt32() );
			if (_nMsgID != nMsgID) { 
				throw new XDR.XDRException("_ONEDAY_TABLE.Load() - Invalid message identifier"); 
			} 
		}
		// Clearing before the count is read means that a later read failure leaves the list empty
		// or partly filled, not holding its old entries.
		lstOneDayGoods.Clear();
// The loop runs exactly this many times, and a count of zero or less leaves the list empty.
int lstOneDayGoods_size = (System.Net.IPAddress.NetworkToHostOrder ( stream.ReadInt32() ));
for (int i = 0; i < lstOneDayGoods_size; i++) {
	_ONEDAY_GOODS _msg = new _ONEDAY_GOODS();
	XDR.Translator.Serializer.LoadMessage( stream, _msg );
	lstOneDayGoods.AddLast( _msg );
}

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
};
/// <summary>
/// Pairs an int result code with a string. The string's length is computed from its content and the
/// "utf-8" encoding name.
/// </summary>
public sealed class _FISHING_RESULT : XDR.IMessage {
	public const int nMsgID = 214972442; 
	private bool bSubMessageFlag = false;
	public int nResult; 
public string strResult; 
	
	public
	_FISHING_RESULT( ) {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "_FISHING_RESULT";
	}
	
	/// <summary>
	/// Adds the identifier size only when the message stands alone, then the int, then the encoded
	/// string length.
	/// </summary>
	public override int GetLength() {
		int _nLength = 0;
		if (!bSubMessageFlag) {
			_nLength += XDR.Translator.Serializer.GetIntLength (nMsgID);
		}
		_nLength += XDR.Translator.Serializer.GetIntLength (nResult);
_nLength += XDR.Translator.Serializer.GetStringLength (strResult, "utf-8");

		return _nLength;
	}
	
	/// <summary>
	/// Writes nResult before strResult. Load reads them in this same order.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write (System.Net.IPAddress.HostToNetworkOrder (nMsgID));
		}
		XDR.Translator.Serializer.SaveInt( stream, nResult );
XDR.Translator.Serializer.SaveString( stream, strResult, "utf-8" );

	}
	
	/// <summary>
	/// Reads the identifier, checks it, then reads the int and the string. Swapping the two field
	/// reads in only one of Save or Load would misread both.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream) {
		if (!bSubMessageFlag) {
			int _nMsgID = System.Net.IPAddress.NetworkToHostOrder ( stream.ReadInt32() );
			if (_nMsgID != nMsgID) { 
				throw new XDR.XDRException("_FISHING_RESULT.Load() - Invalid message identifier"); 
			} 
		}
		nResult = XDR.Translator.Serializer.LoadInt( stream );
strResult = XDR.Translator.Serializer.LoadString( stream, "utf-8" );

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
};

/*
 * Holds a user's profile data and turns it into bytes and back. GetLength, Save and Load all walk
 * the same fields in the same order. GetLength gives the byte count Save will write, and Load
 * reads those bytes back into the object. Each of the three nested message lists and the extra map
 * is written as a 4-byte network-order count followed by its entries. The sub-message flag decides
 * whether a leading message ID is counted, written and checked, so the writing side and the
 * reading side must set it the same way.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.IO;

using XDR;
using XDR.CommonSystem.Logger;
using XDR.CommonSystem.Config;
using XDR.CommonSystem.Network.Cipher;
using XDR.CommonSystem.Network.MessageProtocol;
// Client, Server에서 사용되는 namespace를 잘 구분해야 함.

using XDR.Translator;
public sealed class _FISHING_UserInfo : IMessage {
	/// <summary>
	/// This ID is the first 4 bytes of a standalone message. Load compares the incoming ID against
	/// it and rejects the data if they differ.
	/// </summary>
	public const int nMsgID = 87791114;

	/// <summary>
	/// Set to false in the constructor. When true, GetLength, Save and Load all skip the message
	/// ID.
	/// </summary>
	private bool					bSubMessageFlag;

	// 레벨
	public uint nLevel;
	// 경험치
	public uint nEP;
	// 딴에 필요한 경험치
	public uint nNextLevelUpEP;
	// 전체 경험치
	public uint nTotalEP;
	// 캐릭터 성별
	public uint nCharacterGender;
	// 게임머니
	public long llGameMoney;
	// 캐쉬머니
	public long llCashMoney;
	// 보유어항 수
	public int nFishTankSize;
	// 보유물고기 수
	public int nFishBagSize;
	// 낚시혜택 수
	public int nFishItemBagSize;
	// 일반아이템 수
	public int nGeneralBagSize;
	// 장비아이템 수
	public int nPartsBagSize;
	/// <summary>
	/// Load rebuilds each of these lists from the stream, replacing whatever they held before. Save
	/// writes their entries in list order.
	/// </summary>
	public LinkedList<_CatchedFishInfo> lstFishingLogInfo = new LinkedList<_CatchedFishInfo>();
	public LinkedList<_FishTankFishInfo> lstFishTank = new LinkedList<_FishTankFishInfo>();
	public LinkedList<_FISHING_AquariumInfo> listAquarium = new LinkedList<_FISHING_AquariumInfo>();
	// 프로필에 표시된 아쿠아리움의 아이템 seq
	public long llProfileAquariumItemSeq;
	// 프로필에 표시된 물고기의 fishType
	public int nFishType;
	// 프로필에 표시된 물고기의 seq
	public long llFishSeq;
	// 프로필에 표시된 물고기의 수익량
	public float fProfileFishProduceValue;
	// 선택한 업적 ID
	public int nSelectedAchieveId;
	/// <summary>
	/// Stored as a count followed by UTF-8 key and value pairs. Dictionary order decides the order
	/// in which the pairs are written.
	/// </summary>
	public Dictionary<String, String> mapExtra = new Dictionary<String, String>();
		
	//---------------------------------------------------------
	// 생성자
	//---------------------------------------------------------
	public _FISHING_UserInfo() {
		//	변수 초기화
		bSubMessageFlag = false;

	}
	
	//---------------------------------------------------------
	public override int GetID() {
		return nMsgID;
	}
	
	//---------------------------------------------------------
	public override String GetName() {
		return "_FISHING_UserInfo";
	}
	
	//---------------------------------------------------------
	public override int GetLength() {
		int size = 0;

		//	message id 체크
		if ( bSubMessageFlag == false ) {
			// Adds the size of the ID only when Save will actually write it.
			size += Serializer.GetIntLength( nMsgID );
		}

		// 레벨
		size += Serializer.GetUIntLength (nLevel);
		// 경험치
		size += Serializer.GetUIntLength (nEP);
		// 딴에 필요한 경험치
		size += Serializer.GetUIntLength (nNextLevelUpEP);
		// 전체 경험치
		size += Serializer.GetUIntLength (nTotalEP);
		// 캐릭터 성별
		size += Serializer.GetUIntLength (nCharacterGender);
		// 게임머니
		size += Serializer.GetLongLength (llGameMoney);
		// 캐쉬머니
		size += Serializer.GetLongLength (llCashMoney);
		// 보유어항 수
		size += Serializer.GetIntLength (nFishTankSize);
		// 보유물고기 수
		size += Serializer.GetIntLength (nFishBagSize);
		// 낚시혜택 수
		size += Serializer.GetIntLength (nFishItemBagSize);
		// 일반아이템 수
		size += Serializer.GetIntLength (nGeneralBagSize);
		// 장비아이템 수
		size += Serializer.GetIntLength (nPartsBagSize);
		// Each sizeof(int) counts the raw 4-byte count prefix that Save writes directly with
		// stream.Write. With three empty lists and an empty map, these prefixes add 16 bytes in
		// total.
		size += sizeof(int);
		foreach (IMessage iMessage in lstFishingLogInfo) {
			size += Serializer.GetMessageLength(iMessage);
		}
		size += sizeof(int);
		foreach (IMessage iMessage in lstFishTank) {
			size += Serializer.GetMessageLength(iMessage);
		}
		size += sizeof(int);
		foreach (IMessage iMessage in listAquarium) {
			size += Serializer.GetMessageLength(iMessage);
		}
		// These profile fields come after the three lists in the byte layout. Moving any of them
		// means changing GetLength, Save and Load together.
		size += Serializer.GetLongLength (llProfileAquariumItemSeq);
		size += Serializer.GetIntLength (nFishType);
		size += Serializer.GetLongLength (llFishSeq);
		size += Serializer.GetFloatLength (fProfileFishProduceValue);
		size += Serializer.GetIntLength (nSelectedAchieveId);
		size += sizeof(int);
		foreach(KeyValuePair<String, String> pair in mapExtra) {
			size += Serializer.GetStringLength( pair.Key, "utf-8");
			size += Serializer.GetStringLength( pair.Value, "utf-8");
		}

		return size;
	}
	
	//---------------------------------------------------------
	public override void Save (BinaryWriter stream) {
		//	message id 체크
		if ( bSubMessageFlag == false ) {
			// The ID is converted to network byte order before writing, which matches the
			// NetworkToHostOrder call in Load.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// 레벨
		Serializer.SaveUInt (stream, nLevel);
		// 경험치
		Serializer.SaveUInt (stream, nEP);
		// 딴에 필요한 경험치
		Serializer.SaveUInt (stream, nNextLevelUpEP);
		// 전체 경험치
		Serializer.SaveUInt (stream, nTotalEP);
		// 캐릭터 성별
		Serializer.SaveUInt (stream, nCharacterGender);
		// 게임머니
		Serializer.SaveLong (stream, llGameMoney);
		// 캐쉬머니
		Serializer.SaveLong (stream, llCashMoney);
		// 보유어항 수
		Serializer.SaveInt (stream, nFishTankSize);
		// 보유물고기 수
		Serializer.SaveInt (stream, nFishBagSize);
		// 낚시혜택 수
		Serializer.SaveInt (stream, nFishItemBagSize);
		// 일반아이템 수
		Serializer.SaveInt (stream, nGeneralBagSize);
		// 장비아이템 수
		Serializer.SaveInt (stream, nPartsBagSize);
		// The count goes out before the elements so that Load knows how many nested messages to
		// read. Each list and the map follow this same pattern.
		stream.Write(IPAddress.HostToNetworkOrder(lstFishingLogInfo.Count));
		foreach (IMessage iMessage in lstFishingLogInfo) {
			Serializer.SaveMessage(stream, iMessage);
		}
		stream.Write(IPAddress.HostToNetworkOrder(lstFishTank.Count));
		foreach (IMessage iMessage in lstFishTank) {
			Serializer.SaveMessage(stream, iMessage);
		}
		stream.Write(IPAddress.HostToNetworkOrder(listAquarium.Count));
		foreach (IMessage iMessage in listAquarium) {
			Serializer.SaveMessage(stream, iMessage);
		}
		Serializer.SaveLong (stream, llProfileAquariumItemSeq);
		Serializer.SaveInt (stream, nFishType);
		Serializer.SaveLong (stream, llFishSeq);
		Serializer.SaveFloat (stream, fProfileFishProduceValue);
		Serializer.SaveInt (stream, nSelectedAchieveId);
		stream.Write(IPAddress.HostToNetworkOrder(mapExtra.Count));
		foreach(KeyValuePair<String, String> pair in mapExtra) {
			Serializer.SaveString(stream, pair.Key, "utf-8");
			Serializer.SaveString(stream, pair.Value, "utf-8");
		}
	}
	
	//---------------------------------------------------------
	public override void Load (BinaryReader stream) {
		//	message id 체크
		if ( bSubMessageFlag == false ) {
			// The ID is read and checked before any field, so a wrong ID stops the load before any
			// field is touched.
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if ( nMessageID != nMsgID )	{
				// Throws an XDRException whose text names this class.
				throw new XDRException( "_FISHING_UserInfo.Load() - Invalid message identifier");
			}
		}

		// 레벨
		nLevel = Serializer.LoadUInt (stream);
		// 경험치
		nEP = Serializer.LoadUInt (stream);
		// 딴에 필요한 경험치
		nNextLevelUpEP = Serializer.LoadUInt (stream);
		// 전체 경험치
		nTotalEP = Serializer.LoadUInt (stream);
		// 캐릭터 성별
		nCharacterGender = Serializer.LoadUInt (stream);
		// 게임머니
		llGameMoney = Serializer.LoadLong (stream);
		// 캐쉬머니
		llCashMoney = Serializer.LoadLong (stream);
		// 보유어항 수
		nFishTankSize = Serializer.LoadInt (stream);
		// 보유물고기 수
		nFishBagSize = Serializer.LoadInt (stream);
		// 낚시혜택 수
		nFishItemBagSize = Serializer.LoadInt (stream);
		// 일반아이템 수
		nGeneralBagSize = Serializer.LoadInt (stream);
		// 장비아이템 수
		nPartsBagSize = Serializer.LoadInt (stream);
		// Clearing the list first keeps a second Load on the same object from adding to the
		// entries of an earlier one.
		lstFishingLogInfo.Clear();
		// nCount is reused for every section. A count of zero or a negative count reads no
		// entries.
		int nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nCount; i++) {
			// A new instance is made for each entry, so every list node holds its own object.
			_CatchedFishInfo catchedfishinfoMessage = new _CatchedFishInfo();
			Serializer.LoadMessage (stream, catchedfishinfoMessage);
			lstFishingLogInfo.AddLast(catchedfishinfoMessage);
		}
		lstFishTank.Clear();
		nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nCount; i++) {
			_FishTankFishInfo fishtankfishinfoMessage = new _FishTankFishInfo();
			Serializer.LoadMessage (stream, fishtankfishinfoMessage);
			lstFishTank.AddLast(fishtankfishinfoMessage);
		}
		// Entries of the third list are loaded as _FISHING_AquariumInfo, the same type the list is
		// declared with.
		listAquarium.Clear();
		nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nCount; i++) {
			_FISHING_AquariumInfo msg_listAquarium = new _FISHING_AquariumInfo();
			Serializer.LoadMessage (stream, msg_listAquarium);
			listAquarium.AddLast(msg_listAquarium);
		}
		// 프로필에 표시된 아쿠아리움의 아이템 seq
		llProfileAquariumItemSeq = Serializer.LoadLong (stream);
		// 프로필에 표시된 물고기의 fishType
		nFishType = Serializer.LoadInt (stream);
		// 프로필에 표시된 물고기의 seq
		llFishSeq = Serializer.LoadLong (stream);
		// 프로필에 표시된 물고기의 수익량
		fProfileFishProduceValue = Serializer.LoadFloat (stream);
		// 선택한 업적 ID
		nSelectedAchieveId = Serializer.LoadInt (stream);
		// Clearing the map first keeps keys from an earlier Load from staying behind.
		mapExtra.Clear();
		nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nCount; i++) {
			String strKey = Serializer.LoadString (stream, "utf-8");
			String strValue = Serializer.LoadString (stream, "utf-8");
			// Dictionary.Add throws ArgumentException if the same key appears twice in the stream,
			// which stops the load partway through.
			mapExtra.Add(strKey, strValue);
		}
	}
	
	//---------------------------------------------------------
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		// This must be set before GetLength, Save or Load are called, because all three read it to
		// decide whether to include the ID.
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	//---------------------------------------------------------
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}

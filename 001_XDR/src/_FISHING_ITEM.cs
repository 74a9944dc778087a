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
/// <summary>
/// Message for one owned item. As with the profile message, the three methods must visit the fields
/// in one shared order, since the stream carries no field tags.
/// </summary>
public sealed class _FISHING_ITEM : IMessage {
	public const int nMsgID = 262526458;

	/// <summary>
	/// True when this item is nested in a parent message. In that case the id prefix is skipped in
	/// all three methods.
	/// </summary>
	private bool					bSubMessageFlag;

	// 아이템 ID
	public long llItemId;
	// 아이템 seq
	public long llItemSeq;
	// 장비슬롯 번호
	public int nEqipSlot;
	// 아이템 사용여부
	public bool bActivate;
	// 아이템총 수량
	public int nTotCount;
	// 아이템 남은 수량
	public int nRemainCount;
	// 아이템 만료날짜
	public long tItemExpiredDate;
	// 아이템 사용(장착) 만료날짜
	public long tItemUseExpiredDate;
	// 아이템 메타데이터(JSON)
	public String strMetaData;
	// 아이템 환불금
	public double dRefundPrice;
	// 장비아이템 현재 내구도
	public int nHp;
	// 장비아이템 고정가 가격
	public long llFixGameMoneyPrice;
	// 장비아이템 업그레이드 레벨
	public int nUpgradeLv;
	// 장비아이템 업그레이드 최대레벨
	public int nUpgradeMaxLv;
	// 아쿠아아이템 잠금상태
	public bool bLock;
	// 장비아이템 강화 되돌리기 가격
	public int nEnhancingRevertPrice;
	/// <summary>
	/// Extra key/value pairs, sent after every fixed field as a count followed by alternating UTF-8
	/// key and value strings.
	/// </summary>
	public Dictionary<String, String> mapExtra = new Dictionary<String, String>();
		
	//---------------------------------------------------------
	// 생성자
	//---------------------------------------------------------
	public _FISHING_ITEM() {
		//	변수 초기화
		bSubMessageFlag = false;

	}
	
	//---------------------------------------------------------
	public override int GetID() {
		return nMsgID;
	}
	
	//---------------------------------------------------------
	public override String GetName() {
		return "_FISHING_ITEM";
	}
	
	//---------------------------------------------------------
	public override int GetLength() {
		int size = 0;

		//	message id 체크
		if ( bSubMessageFlag == false ) {
			// This only adds to the size when Save also writes the id. The two conditions have to
			// stay identical.
			size += Serializer.GetIntLength( nMsgID );
		}

		// 아이템 ID
		size += Serializer.GetLongLength (llItemId);
		// 아이템 seq
		size += Serializer.GetLongLength (llItemSeq);
		// 장비슬롯 번호
		size += Serializer.GetIntLength (nEqipSlot);
		// 아이템 사용여부
		size += Serializer.GetBooleanLength (bActivate);
		// 아이템총 수량
		size += Serializer.GetIntLength (nTotCount);
		// 아이템 남은 수량
		size += Serializer.GetIntLength (nRemainCount);
		// 아이템 만료날짜
		size += Serializer.GetLongLength (tItemExpiredDate);
		// 아이템 사용(장착) 만료날짜
		size += Serializer.GetLongLength (tItemUseExpiredDate);
		// 아이템 메타데이터(JSON)
		size += Serializer.GetStringLength (strMetaData, "utf-8");
		// 아이템 환불금
		size += Serializer.GetDoubleLength (dRefundPrice);
		// 장비아이템 현재 내구도
		size += Serializer.GetIntLength (nHp);
		// 장비아이템 고정가 가격
		size += Serializer.GetLongLength (llFixGameMoneyPrice);
		// 장비아이템 업그레이드 레벨
		size += Serializer.GetIntLength (nUpgradeLv);
		// 장비아이템 업그레이드 최대레벨
		size += Serializer.GetIntLength (nUpgradeMaxLv);
		// 아쿠아아이템 잠금상태
		size += Serializer.GetBooleanLength (bLock);
		// 장비아이템 강화 되돌리기 가격
		size += Serializer.GetIntLength (nEnhancingRevertPrice);
		// Four bytes for the pair count that Save writes. An empty dictionary still costs these
		// four bytes.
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
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// 아이템 ID
		Serializer.SaveLong (stream, llItemId);
		// 아이템 seq
		Serializer.SaveLong (stream, llItemSeq);
		// 장비슬롯 번호
		Serializer.SaveInt (stream, nEqipSlot);
		// 아이템 사용여부
		Serializer.SaveBoolean (stream, bActivate);
		// 아이템총 수량
		Serializer.SaveInt (stream, nTotCount);
		// 아이템 남은 수량
		Serializer.SaveInt (stream, nRemainCount);
		// 아이템 만료날짜
		Serializer.SaveLong (stream, tItemExpiredDate);
		// 아이템 사용(장착) 만료날짜
		Serializer.SaveLong (stream, tItemUseExpiredDate);
		// 아이템 메타데이터(JSON)
		Serializer.SaveString (stream, strMetaData, "utf-8");
		// 아이템 환불금
		Serializer.SaveDouble (stream, dRefundPrice);
		// 장비아이템 현재 내구도
		Serializer.SaveInt (stream, nHp);
		// 장비아이템 고정가 가격
		Serializer.SaveLong (stream, llFixGameMoneyPrice);
		// 장비아이템 업그레이드 레벨
		Serializer.SaveInt (stream, nUpgradeLv);
		// 장비아이템 업그레이드 최대레벨
		Serializer.SaveInt (stream, nUpgradeMaxLv);
		// 아쿠아아이템 잠금상태
		Serializer.SaveBoolean (stream, bLock);
		// 장비아이템 강화 되돌리기 가격
		Serializer.SaveInt (stream, nEnhancingRevertPrice);
		// The count is written big-endian with HostToNetworkOrder, matching the NetworkToHostOrder
		// call in Load.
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
			// Any id other than nMsgID throws XDRException, so the wrong message type is rejected
			// before any field is read.
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if ( nMessageID != nMsgID )	{
				throw new XDRException( "_FISHING_ITEM.Load() - Invalid message identifier");
			}
		}

		// 아이템 ID
		llItemId = Serializer.LoadLong (stream);
		// 아이템 seq
		llItemSeq = Serializer.LoadLong (stream);
		// 장비슬롯 번호
		nEqipSlot = Serializer.LoadInt (stream);
		// 아이템 사용여부
		bActivate = Serializer.LoadBoolean (stream);
		// 아이템총 수량
		nTotCount = Serializer.LoadInt (stream);
		// 아이템 남은 수량
		nRemainCount = Serializer.LoadInt (stream);
		// 아이템 만료날짜
		tItemExpiredDate = Serializer.LoadLong (stream);
		// 아이템 사용(장착) 만료날짜
		tItemUseExpiredDate = Serializer.LoadLong (stream);
		// 아이템 메타데이터(JSON)
		strMetaData = Serializer.LoadString (stream, "utf-8");
		// 아이템 환불금
		dRefundPrice = Serializer.LoadDouble (stream);
		// 장비아이템 현재 내구도
		nHp = Serializer.LoadInt (stream);
		// 장비아이템 고정가 가격
		llFixGameMoneyPrice = Serializer.LoadLong (stream);
		// 장비아이템 업그레이드 레벨
		nUpgradeLv = Serializer.LoadInt (stream);
		// 장비아이템 업그레이드 최대레벨
		nUpgradeMaxLv = Serializer.LoadInt (stream);
		// 아쿠아아이템 잠금상태
		bLock = Serializer.LoadBoolean (stream);
		// 장비아이템 강화 되돌리기 가격
		nEnhancingRevertPrice = Serializer.LoadInt (stream);
		// Clearing first lets a reused instance hold only the pairs from the current stream.
		mapExtra.Clear();
		int nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nCount; i++) {
			String strKey = Serializer.LoadString (stream, "utf-8");
			String strValue = Serializer.LoadString (stream, "utf-8");
			// A key repeated in the stream makes Dictionary.Add throw, which leaves the item
			// partly loaded.
			mapExtra.Add(strKey, strValue);
		}
	}
	
	//---------------------------------------------------------
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	//---------------------------------------------------------
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}

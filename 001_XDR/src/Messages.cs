/*
 * Defines three binary wire messages that write their public fields to a BinaryWriter and read
 * them back from a BinaryReader. Each class follows the same cycle: GetLength predicts the byte
 * count, Save writes an optional 4-byte message-ID header in network byte order and then every
 * field through Serializer, and Load checks that header before reading the fields back in the same
 * order. Whether the header is present is controlled by a per-instance sub-message flag, set
 * through SetSubMessageFlag. The two item classes share one field layout, and one of them appends
 * extra fields. The discount message adds a count-prefixed list of longs.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Xml.Schema;
using XDR;
using UnityEngine;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// Item record with 41 fields in a fixed wire order. The order is identical in GetLength, Save and
/// Load, and it must stay that way in all three. A peer decodes by position only, so reordering,
/// inserting or retyping a field in one method and not the others shifts every later field.
/// </summary>
public sealed class _FISHING_MAST_ITEM_Mast_SaveDataExx : IMessage {
	/// <summary>
	/// A new instance is top-level: Save writes the nMsgID header and Load demands it. This lasts
	/// until SetSubMessageFlag(true) is called.
	/// </summary>
	public _FISHING_MAST_ITEM_Mast_SaveDataExx() {
		this.bSubMessageFlag = false;
	}
	
	public override int GetID() {
		return (int)_FISHING_MAST_ITEM_Mast_SaveDataExx.nMsgID;
	}
	
	public override string GetName() {
		return "_FISHING_MAST_ITEM_Mast_SaveDataExx";
	}
	
	/// <summary>
	/// Sums the Serializer size of each field, in Save's order. The result is exact only while each
	/// GetXLength call here matches the SaveX call for the same field.
	/// </summary>
	public override int GetLength() {
		int nLength = 0;
		// The header counts only for top-level messages, mirroring the guard in Save. A
		// sub-message gives an encoding that is GetIntLength(nMsgID) bytes shorter.
		if( !this.bSubMessageFlag ) nLength += Serializer.GetIntLength((int)_FISHING_MAST_ITEM_Mast_SaveDataExx.nMsgID);
		nLength += Serializer.GetBooleanLength(this.bNew);
		nLength += Serializer.GetBooleanLength(this.bEquipItem);
		nLength += Serializer.GetIntLength(this.nItemGrade);
		nLength += Serializer.GetLongLength(this.llSaleGameMoney);
		nLength += Serializer.GetLongLength(this.llSaleCashMoney);
		// GetStringLength is given the field value and the same "utf-8" name that Save and Load
		// use. Changing the encoding name in only one place breaks the size or the decoding of
		// every string field.
		nLength += Serializer.GetStringLength(this.str2dImgName, "utf-8");
		nLength += Serializer.GetStringLength(this.str3dImgName, "utf-8");
		nLength += Serializer.GetUIntLength(this.nLevel);
		nLength += Serializer.GetIntLength(this.nHp);
		nLength += Serializer.GetUIntLength(this.nDefaultDamage);
		nLength += Serializer.GetUIntLength(this.nCriticalDamage);
		nLength += Serializer.GetByteLength(this.nFishSize1_2BadCnt);
		nLength += Serializer.GetByteLength(this.nFishSize3BadCnt);
		nLength += Serializer.GetByteLength(this.nFishSize4BadCnt);
		nLength += Serializer.GetByteLength(this.nFishSize5BadCnt);
		nLength += Serializer.GetByteLength(this.nCriticalChance);
		nLength += Serializer.GetByteLength(this.nBigFishChance);
		nLength += Serializer.GetStringLength(this.strTargetSpecies, "utf-8");
		nLength += Serializer.GetUIntLength(this.nSpeciesEmergeChance);
		nLength += Serializer.GetUIntLength(this.nFisheryNum);
		nLength += Serializer.GetByteLength(this.nFortune);
		nLength += Serializer.GetByteLength(this.nEP);
		nLength += Serializer.GetByteLength(this.nMoneyRatio);
		nLength += Serializer.GetByteLength(this.nAddSlot);
		nLength += Serializer.GetByteLength(this.nCouponDcRatio);
		nLength += Serializer.GetByteLength(this.nCouponType);
		nLength += Serializer.GetStringLength(this.strSetItemId, "utf-8");
		nLength += Serializer.GetIntLength(this.nMaterialType);
		nLength += Serializer.GetBooleanLength(this.bRefund);
		nLength += Serializer.GetIntLength(this.nSpecialValue);
		nLength += Serializer.GetSByteLength(this.nAquariumDefaultSlotCnt);
		nLength += Serializer.GetSByteLength(this.nAquariumMaxSlotCnt);
		nLength += Serializer.GetSByteLength(this.nAquariumWide);
		// fStunChance and fPoisonChance are declared as sbyte. They are sized, saved and loaded
		// with the SByte methods like the aquarium fields next to them.
		nLength += Serializer.GetSByteLength(this.fStunChance);
		nLength += Serializer.GetSByteLength(this.fPoisonChance);
		nLength += Serializer.GetIntLength(this.nPoisonDamage);
		nLength += Serializer.GetSByteLength(this.nPetType);
		nLength += Serializer.GetIntLength(this.nEnhancingType);
		nLength += Serializer.GetIntLength(this.nDestroyType);
		nLength += Serializer.GetLongLength(this.llMixType);
		nLength += Serializer.GetShortLength(this.nTimeUp);
		return nLength;
	}
	
	/// <summary>
	/// Writes the header, if any, and then each field in declaration order, with no separators or
	/// field tags. A reader must therefore know the exact layout of this class to decode it.
	/// </summary>
	public override void Save(BinaryWriter stream) {
		// HostToNetworkOrder converts the ID to network byte order before the write. Load undoes
		// this with NetworkToHostOrder, so both sides agree on the header bytes.
		if( !this.bSubMessageFlag ) stream.Write(IPAddress.HostToNetworkOrder((int)_FISHING_MAST_ITEM_Mast_SaveDataExx.nMsgID));
		Serializer.SaveBoolean(stream, this.bNew);
		Serializer.SaveBoolean(stream, this.bEquipItem);
		Serializer.SaveInt(stream, this.nItemGrade);
		Serializer.SaveLong(stream, this.llSaleGameMoney);
		Serializer.SaveLong(stream, this.llSaleCashMoney);
		Serializer.SaveString(stream, this.str2dImgName, "utf-8");
		Serializer.SaveString(stream, this.str3dImgName, "utf-8");
		Serializer.SaveUInt(stream, this.nLevel);
		Serializer.SaveInt(stream, this.nHp);
		Serializer.SaveUInt(stream, this.nDefaultDamage);
		Serializer.SaveUInt(stream, this.nCriticalDamage);
		Serializer.SaveByte(stream, this.nFishSize1_2BadCnt);
		Serializer.SaveByte(stream, this.nFishSize3BadCnt);
		Serializer.SaveByte(stream, this.nFishSize4BadCnt);
		Serializer.SaveByte(stream, this.nFishSize5BadCnt);
		Serializer.SaveByte(stream, this.nCriticalChance);
		Serializer.SaveByte(stream, this.nBigFishChance);
		Serializer.SaveString(stream, this.strTargetSpecies, "utf-8");
		Serializer.SaveUInt(stream, this.nSpeciesEmergeChance);
		Serializer.SaveUInt(stream, this.nFisheryNum);
		Serializer.SaveByte(stream, this.nFortune);
		Serializer.SaveByte(stream, this.nEP);
		Serializer.SaveByte(stream, this.nMoneyRatio);
		Serializer.SaveByte(stream, this.nAddSlot);
		Serializer.SaveByte(stream, this.nCouponDcRatio);
		Serializer.SaveByte(stream, this.nCouponType);
		Serializer.SaveString(stream, this.strSetItemId, "utf-8");
		Serializer.SaveInt(stream, this.nMaterialType);
		Serializer.SaveBoolean(stream, this.bRefund);
		Serializer.SaveInt(stream, this.nSpecialValue);
		Serializer.SaveSByte(stream, this.nAquariumDefaultSlotCnt);
		Serializer.SaveSByte(stream, this.nAquariumMaxSlotCnt);
		Serializer.SaveSByte(stream, this.nAquariumWide);
		Serializer.SaveSByte(stream, this.fStunChance);
		Serializer.SaveSByte(stream, this.fPoisonChance);
		Serializer.SaveInt(stream, this.nPoisonDamage);
		Serializer.SaveSByte(stream, this.nPetType);
		Serializer.SaveInt(stream, this.nEnhancingType);
		Serializer.SaveInt(stream, this.nDestroyType);
		Serializer.SaveLong(stream, this.llMixType);
		Serializer.SaveShort(stream, this.nTimeUp);
	}
	
	/// <summary>
	/// Fills this instance in place from the stream. If the stream ends or a read throws partway
	/// through, the fields read before the failure keep their new values and the later ones keep
	/// their old values.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if( !this.bSubMessageFlag ) {
			// The header is read with the raw ReadInt32 and byte-swapped here, not through
			// Serializer. This matches the raw stream.Write used in Save.
			int nMessageIdentifier = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Any other ID stops the load before any field is touched. An encoding made by another
			// class, such as the 4th layout's ID 15193082, is rejected here. With the sub-message
			// flag set there is no check, so the caller must choose the matching class.
			if( nMessageIdentifier != (int)_FISHING_MAST_ITEM_Mast_SaveDataExx.nMsgID )
				throw new XDRException("_FISHING_MAST_ITEM_Mast_SaveDataExx.Load() - Invalid message identifier");
		}
		// From here the reads mirror Save one for one, and each LoadX must pair with the SaveX
		// used for that field. For example, nLevel is written with SaveUInt, so it must be read
		// with LoadUInt.
		this.bNew = Serializer.LoadBoolean(stream);
		this.bEquipItem = Serializer.LoadBoolean(stream);
		this.nItemGrade = Serializer.LoadInt(stream);
		this.llSaleGameMoney = Serializer.LoadLong(stream);
		this.llSaleCashMoney = Serializer.LoadLong(stream);
		this.str2dImgName = Serializer.LoadString(stream, "utf-8");
		this.str3dImgName = Serializer.LoadString(stream, "utf-8");
		this.nLevel = Serializer.LoadUInt(stream);
		this.nHp = Serializer.LoadInt(stream);
		this.nDefaultDamage = Serializer.LoadUInt(stream);
		this.nCriticalDamage = Serializer.LoadUInt(stream);
		this.nFishSize1_2BadCnt = Serializer.LoadByte(stream);
		this.nFishSize3BadCnt = Serializer.LoadByte(stream);
		this.nFishSize4BadCnt = Serializer.LoadByte(stream);
		this.nFishSize5BadCnt = Serializer.LoadByte(stream);
		this.nCriticalChance = Serializer.LoadByte(stream);
		this.nBigFishChance = Serializer.LoadByte(stream);
		this.strTargetSpecies = Serializer.LoadString(stream, "utf-8");
		this.nSpeciesEmergeChance = Serializer.LoadUInt(stream);
		this.nFisheryNum = Serializer.LoadUInt(stream);
		this.nFortune = Serializer.LoadByte(stream);
		this.nEP = Serializer.LoadByte(stream);
		this.nMoneyRatio = Serializer.LoadByte(stream);
		this.nAddSlot = Serializer.LoadByte(stream);
		this.nCouponDcRatio = Serializer.LoadByte(stream);
		this.nCouponType = Serializer.LoadByte(stream);
		this.strSetItemId = Serializer.LoadString(stream, "utf-8");
		this.nMaterialType = Serializer.LoadInt(stream);
		this.bRefund = Serializer.LoadBoolean(stream);
		this.nSpecialValue = Serializer.LoadInt(stream);
		this.nAquariumDefaultSlotCnt = Serializer.LoadSByte(stream);
		this.nAquariumMaxSlotCnt = Serializer.LoadSByte(stream);
		this.nAquariumWide = Serializer.LoadSByte(stream);
		this.fStunChance = Serializer.LoadSByte(stream);
		this.fPoisonChance = Serializer.LoadSByte(stream);
		this.nPoisonDamage = Serializer.LoadInt(stream);
		this.nPetType = Serializer.LoadSByte(stream);
		this.nEnhancingType = Serializer.LoadInt(stream);
		this.nDestroyType = Serializer.LoadInt(stream);
		this.llMixType = Serializer.LoadLong(stream);
		this.nTimeUp = Serializer.LoadShort(stream);
	}
	
	/// <summary>
	/// Set this flag to true when the message is embedded in another message. In that case the
	/// enclosing message's ID stands for it, and this class neither writes nor checks its own
	/// header.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }

	/// <summary>
	/// Public fields are the message payload. Callers set them before Save, and Load overwrites all
	/// of them.
	/// </summary>
	public bool bNew;
	public bool bEquipItem;
	public int nItemGrade;
	public long llSaleGameMoney;
	public long llSaleCashMoney;
	public string str2dImgName;
	public string str3dImgName;
	public uint nLevel;
	public int nHp;
	public uint nDefaultDamage;
	public uint nCriticalDamage;
	public byte nFishSize1_2BadCnt;
	public byte nFishSize3BadCnt;
	public byte nFishSize4BadCnt;
	public byte nFishSize5BadCnt;
	public byte nCriticalChance;
	public byte nBigFishChance;
	public string strTargetSpecies;
	public uint nSpeciesEmergeChance;
	public uint nFisheryNum;
	public byte nFortune;
	public byte nEP;
	public byte nMoneyRatio;
	public byte nAddSlot;
	public byte nCouponDcRatio;
	public byte nCouponType;
	public string strSetItemId;
	public int nMaterialType;
	public bool bRefund;
	public int nSpecialValue;
	public sbyte nAquariumDefaultSlotCnt;
	public sbyte nAquariumMaxSlotCnt;
	public sbyte nAquariumWide;
	public sbyte fStunChance;
	public sbyte fPoisonChance;
	public int nPoisonDamage;
	public sbyte nPetType;
	public int nEnhancingType;
	public int nDestroyType;
	public long llMixType;
	public short nTimeUp;
	/// <summary>
	/// Identifies this message type on the wire. Changing the value makes saved or sent top-level
	/// encodings fail the check in Load.
	/// </summary>
	public const int nMsgID = 211683594;
	/// <summary>
	/// Private and changed only by the constructor and SetSubMessageFlag. It is read by GetLength,
	/// Save and Load, so all three must see the same value for one encoding.
	/// </summary>
	private bool bSubMessageFlag;
}
/// <summary>
/// Repeats every field of the Exx layout in the same order and types. It then appends seven sbyte
/// fields and one string after nTimeUp, and it has its own ID.
/// </summary>
public sealed class _FISHING_MAST_ITEM_Mast_SaveData4th : IMessage {
	public _FISHING_MAST_ITEM_Mast_SaveData4th() {
		this.bSubMessageFlag = false;
	}
	
	public override int GetID() {
		return (int)_FISHING_MAST_ITEM_Mast_SaveData4th.nMsgID;
	}
	
	public override string GetName() {
		return "_FISHING_MAST_ITEM_Mast_SaveData4th";
	}
	
	/// <summary>
	/// Same summation as the Exx class for the shared prefix, plus the eight appended fields. For
	/// example, with the header omitted and all strings empty, this result exceeds the Exx result
	/// by exactly seven GetSByteLength terms plus one GetStringLength of strSubquestType.
	/// </summary>
	public override int GetLength() {
		int nLength = 0;
		if( !this.bSubMessageFlag ) nLength += Serializer.GetIntLength((int)_FISHING_MAST_ITEM_Mast_SaveData4th.nMsgID);
		nLength += Serializer.GetBooleanLength(this.bNew);
		nLength += Serializer.GetBooleanLength(this.bEquipItem);
		nLength += Serializer.GetIntLength(this.nItemGrade);
		nLength += Serializer.GetLongLength(this.llSaleGameMoney);
		nLength += Serializer.GetLongLength(this.llSaleCashMoney);
		nLength += Serializer.GetStringLength(this.str2dImgName, "utf-8");
		nLength += Serializer.GetStringLength(this.str3dImgName, "utf-8");
		nLength += Serializer.GetUIntLength(this.nLevel);
		nLength += Serializer.GetIntLength(this.nHp);
		nLength += Serializer.GetUIntLength(this.nDefaultDamage);
		nLength += Serializer.GetUIntLength(this.nCriticalDamage);
		nLength += Serializer.GetByteLength(this.nFishSize1_2BadCnt);
		nLength += Serializer.GetByteLength(this.nFishSize3BadCnt);
		nLength += Serializer.GetByteLength(this.nFishSize4BadCnt);
		nLength += Serializer.GetByteLength(this.nFishSize5BadCnt);
		nLength += Serializer.GetByteLength(this.nCriticalChance);
		nLength += Serializer.GetByteLength(this.nBigFishChance);
		nLength += Serializer.GetStringLength(this.strTargetSpecies, "utf-8");
		nLength += Serializer.GetUIntLength(this.nSpeciesEmergeChance);
		nLength += Serializer.GetUIntLength(this.nFisheryNum);
		nLength += Serializer.GetByteLength(this.nFortune);
		nLength += Serializer.GetByteLength(this.nEP);
		nLength += Serializer.GetByteLength(this.nMoneyRatio);
		nLength += Serializer.GetByteLength(this.nAddSlot);
		nLength += Serializer.GetByteLength(this.nCouponDcRatio);
		nLength += Serializer.GetByteLength(this.nCouponType);
		nLength += Serializer.GetStringLength(this.strSetItemId, "utf-8");
		nLength += Serializer.GetIntLength(this.nMaterialType);
		nLength += Serializer.GetBooleanLength(this.bRefund);
		nLength += Serializer.GetIntLength(this.nSpecialValue);
		nLength += Serializer.GetSByteLength(this.nAquariumDefaultSlotCnt);
		nLength += Serializer.GetSByteLength(this.nAquariumMaxSlotCnt);
		nLength += Serializer.GetSByteLength(this.nAquariumWide);
		nLength += Serializer.GetSByteLength(this.fStunChance);
		nLength += Serializer.GetSByteLength(this.fPoisonChance);
		nLength += Serializer.GetIntLength(this.nPoisonDamage);
		nLength += Serializer.GetSByteLength(this.nPetType);
		nLength += Serializer.GetIntLength(this.nEnhancingType);
		nLength += Serializer.GetIntLength(this.nDestroyType);
		nLength += Serializer.GetLongLength(this.llMixType);
		nLength += Serializer.GetShortLength(this.nTimeUp);
		// The appended fields start here. They must stay after nTimeUp in all three methods so
		// that the first part of the layout still lines up field for field with the Exx class.
		nLength += Serializer.GetSByteLength(this.nAnesRareRatio);
		nLength += Serializer.GetSByteLength(this.nAnesSpeed);
		nLength += Serializer.GetSByteLength(this.nAnesPattern);
		nLength += Serializer.GetSByteLength(this.nPowerUpTotalAttack);
		nLength += Serializer.GetSByteLength(this.nVitalHeartNote);
		nLength += Serializer.GetSByteLength(this.nVitalTotalCritical);
		nLength += Serializer.GetSByteLength(this.nEffectPower);
		nLength += Serializer.GetStringLength(this.strSubquestType, "utf-8");
		return nLength;
	}
	
	/// <summary>
	/// Byte-for-byte the Exx Save up to nTimeUp. The appended fields follow, and the header differs
	/// only in the ID written.
	/// </summary>
	public override void Save(BinaryWriter stream) {
		if( !this.bSubMessageFlag ) stream.Write(IPAddress.HostToNetworkOrder((int)_FISHING_MAST_ITEM_Mast_SaveData4th.nMsgID));
		Serializer.SaveBoolean(stream, this.bNew);
		Serializer.SaveBoolean(stream, this.bEquipItem);
		Serializer.SaveInt(stream, this.nItemGrade);
		Serializer.SaveLong(stream, this.llSaleGameMoney);
		Serializer.SaveLong(stream, this.llSaleCashMoney);
		Serializer.SaveString(stream, this.str2dImgName, "utf-8");
		Serializer.SaveString(stream, this.str3dImgName, "utf-8");
		Serializer.SaveUInt(stream, this.nLevel);
		Serializer.SaveInt(stream, this.nHp);
		Serializer.SaveUInt(stream, this.nDefaultDamage);
		Serializer.SaveUInt(stream, this.nCriticalDamage);
		Serializer.SaveByte(stream, this.nFishSize1_2BadCnt);
		Serializer.SaveByte(stream, this.nFishSize3BadCnt);
		Serializer.SaveByte(stream, this.nFishSize4BadCnt);
		Serializer.SaveByte(stream, this.nFishSize5BadCnt);
		Serializer.SaveByte(stream, this.nCriticalChance);
		Serializer.SaveByte(stream, this.nBigFishChance);
		Serializer.SaveString(stream, this.strTargetSpecies, "utf-8");
		Serializer.SaveUInt(stream, this.nSpeciesEmergeChance);
		Serializer.SaveUInt(stream, this.nFisheryNum);
		Serializer.SaveByte(stream, this.nFortune);
		Serializer.SaveByte(stream, this.nEP);
		Serializer.SaveByte(stream, this.nMoneyRatio);
		Serializer.SaveByte(stream, this.nAddSlot);
		Serializer.SaveByte(stream, this.nCouponDcRatio);
		Serializer.SaveByte(stream, this.nCouponType);
		Serializer.SaveString(stream, this.strSetItemId, "utf-8");
		Serializer.SaveInt(stream, this.nMaterialType);
		Serializer.SaveBoolean(stream, this.bRefund);
		Serializer.SaveInt(stream, this.nSpecialValue);
		Serializer.SaveSByte(stream, this.nAquariumDefaultSlotCnt);
		Serializer.SaveSByte(stream, this.nAquariumMaxSlotCnt);
		Serializer.SaveSByte(stream, this.nAquariumWide);
		Serializer.SaveSByte(stream, this.fStunChance);
		Serializer.SaveSByte(stream, this.fPoisonChance);
		Serializer.SaveInt(stream, this.nPoisonDamage);
		Serializer.SaveSByte(stream, this.nPetType);
		Serializer.SaveInt(stream, this.nEnhancingType);
		Serializer.SaveInt(stream, this.nDestroyType);
		Serializer.SaveLong(stream, this.llMixType);
		Serializer.SaveShort(stream, this.nTimeUp);
		// Appended fields are written last, in the same order that GetLength sums them and Load
		// reads them.
		Serializer.SaveSByte(stream, this.nAnesRareRatio);
		Serializer.SaveSByte(stream, this.nAnesSpeed);
		Serializer.SaveSByte(stream, this.nAnesPattern);
		Serializer.SaveSByte(stream, this.nPowerUpTotalAttack);
		Serializer.SaveSByte(stream, this.nVitalHeartNote);
		Serializer.SaveSByte(stream, this.nVitalTotalCritical);
		Serializer.SaveSByte(stream, this.nEffectPower);
		Serializer.SaveString(stream, this.strSubquestType, "utf-8");
	}
	
	/// <summary>
	/// Same header handling as the Exx class, but it accepts only this class's own ID. A top-level
	/// Exx encoding therefore throws XDRException here instead of being misread.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if( !this.bSubMessageFlag ) {
			int nMessageIdentifier = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( nMessageIdentifier != (int)_FISHING_MAST_ITEM_Mast_SaveData4th.nMsgID )
				throw new XDRException("_FISHING_MAST_ITEM_Mast_SaveData4th.Load() - Invalid message identifier");
		}
		this.bNew = Serializer.LoadBoolean(stream);
		this.bEquipItem = Serializer.LoadBoolean(stream);
		this.nItemGrade = Serializer.LoadInt(stream);
		this.llSaleGameMoney = Serializer.LoadLong(stream);
		this.llSaleCashMoney = Serializer.LoadLong(stream);
		this.str2dImgName = Serializer.LoadString(stream, "utf-8");
		this.str3dImgName = Serializer.LoadString(stream, "utf-8");
		this.nLevel = Serializer.LoadUInt(stream);
		this.nHp = Serializer.LoadInt(stream);
		this.nDefaultDamage = Serializer.LoadUInt(stream);
		this.nCriticalDamage = Serializer.LoadUInt(stream);
		this.nFishSize1_2BadCnt = Serializer.LoadByte(stream);
		this.nFishSize3BadCnt = Serializer.LoadByte(stream);
		this.nFishSize4BadCnt = Serializer.LoadByte(stream);
		this.nFishSize5BadCnt = Serializer.LoadByte(stream);
		this.nCriticalChance = Serializer.LoadByte(stream);
		this.nBigFishChance = Serializer.LoadByte(stream);
		this.strTargetSpecies = Serializer.LoadString(stream, "utf-8");
		this.nSpeciesEmergeChance = Serializer.LoadUInt(stream);
		this.nFisheryNum = Serializer.LoadUInt(stream);
		this.nFortune = Serializer.LoadByte(stream);
		this.nEP = Serializer.LoadByte(stream);
		this.nMoneyRatio = Serializer.LoadByte(stream);
		this.nAddSlot = Serializer.LoadByte(stream);
		this.nCouponDcRatio = Serializer.LoadByte(stream);
		this.nCouponType = Serializer.LoadByte(stream);
		this.strSetItemId = Serializer.LoadString(stream, "utf-8");
		this.nMaterialType = Serializer.LoadInt(stream);
		this.bRefund = Serializer.LoadBoolean(stream);
		this.nSpecialValue = Serializer.LoadInt(stream);
		this.nAquariumDefaultSlotCnt = Serializer.LoadSByte(stream);
		this.nAquariumMaxSlotCnt = Serializer.LoadSByte(stream);
		this.nAquariumWide = Serializer.LoadSByte(stream);
		this.fStunChance = Serializer.LoadSByte(stream);
		this.fPoisonChance = Serializer.LoadSByte(stream);
		this.nPoisonDamage = Serializer.LoadInt(stream);
		this.nPetType = Serializer.LoadSByte(stream);
		this.nEnhancingType = Serializer.LoadInt(stream);
		this.nDestroyType = Serializer.LoadInt(stream);
		this.llMixType = Serializer.LoadLong(stream);
		this.nTimeUp = Serializer.LoadShort(stream);
		// Reads of the appended fields. A stream that ends after nTimeUp, such as a headerless
		// Exx-layout sub-message, fails here after the shared fields have already been assigned.
		this.nAnesRareRatio = Serializer.LoadSByte(stream);
		this.nAnesSpeed = Serializer.LoadSByte(stream);
		this.nAnesPattern = Serializer.LoadSByte(stream);
		this.nPowerUpTotalAttack = Serializer.LoadSByte(stream);
		this.nVitalHeartNote = Serializer.LoadSByte(stream);
		this.nVitalTotalCritical = Serializer.LoadSByte(stream);
		this.nEffectPower = Serializer.LoadSByte(stream);
		this.strSubquestType = Serializer.LoadString(stream, "utf-8");
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }

	public bool bNew;
	public bool bEquipItem;
	public int nItemGrade;
	public long llSaleGameMoney;
	public long llSaleCashMoney;
	public string str2dImgName;
	public string str3dImgName;
	public uint nLevel;
	public int nHp;
	public uint nDefaultDamage;
	public uint nCriticalDamage;
	public byte nFishSize1_2BadCnt;
	public byte nFishSize3BadCnt;
	public byte nFishSize4BadCnt;
	public byte nFishSize5BadCnt;
	public byte nCriticalChance;
	public byte nBigFishChance;
	public string strTargetSpecies;
	public uint nSpeciesEmergeChance;
	public uint nFisheryNum;
	public byte nFortune;
	public byte nEP;
	public byte nMoneyRatio;
	public byte nAddSlot;
	public byte nCouponDcRatio;
	public byte nCouponType;
	public string strSetItemId;
	public int nMaterialType;
	public bool bRefund;
	public int nSpecialValue;
	public sbyte nAquariumDefaultSlotCnt;
	public sbyte nAquariumMaxSlotCnt;
	public sbyte nAquariumWide;
	public sbyte fStunChance;
	public sbyte fPoisonChance;
	public int nPoisonDamage;
	public sbyte nPetType;
	public int nEnhancingType;
	public int nDestroyType;
	public long llMixType;
	public short nTimeUp;
	public sbyte nAnesRareRatio;
	public sbyte nAnesSpeed;
	public sbyte nAnesPattern;
	public sbyte nPowerUpTotalAttack;
	public sbyte nVitalHeartNote;
	public sbyte nVitalTotalCritical;
	public sbyte nEffectPower;
	public string strSubquestType;
	/// <summary>
	/// Differs from the Exx class's ID, and that difference is what lets Load tell the two layouts
	/// apart when a header is present.
	/// </summary>
	public const int nMsgID = 15193082;
	private bool bSubMessageFlag;
}
/// <summary>
/// Carries a sequence number, a level, a variable-length list of item IDs and a discount value. The
/// list is encoded as a 4-byte count followed by that many longs.
/// </summary>
public sealed class _FISHING_SERVERDATA_LVUPDISCOUNT : IMessage {
	public _FISHING_SERVERDATA_LVUPDISCOUNT() {
		this.bSubMessageFlag = false;
	}
	
	public override int GetID() {
		return (int)_FISHING_SERVERDATA_LVUPDISCOUNT.nMsgID;
	}
	
	public override string GetName() {
		return "_FISHING_SERVERDATA_LVUPDISCOUNT";
	}
	
	/// <summary>
	/// Worked size for a list of three IDs: GetLongLength(llSeq) + GetIntLength(nLv) + 4 + three
	/// GetLongLength terms + GetIntLength(nDisCountPer). GetIntLength(nMsgID) is added when the
	/// message is top-level. The size grows linearly with vecItemId.Count.
	/// </summary>
	public override int GetLength() {
		int nLength = 0;
		if( !this.bSubMessageFlag ) nLength += Serializer.GetIntLength((int)_FISHING_SERVERDATA_LVUPDISCOUNT.nMsgID);
		nLength += Serializer.GetLongLength(this.llSeq);
		nLength += Serializer.GetIntLength(this.nLv);
		// The list count is written with a raw 4-byte stream.Write, not through Serializer, so its
		// size is the literal 4 here rather than a GetIntLength call.
		nLength += 4;// List<long> length
		// Each element uses the same long sizing as the scalar long field, matching the SaveLong
		// calls in Save.
		foreach( long lst in this.vecItemId )
			nLength += Serializer.GetLongLength(lst);
		nLength += Serializer.GetIntLength(this.nDisCountPer);
		return nLength;
	}
	
	/// <summary>
	/// Field order is llSeq, nLv, the count, the elements, then nDisCountPer. The count must come
	/// before its elements, because Load uses it to know how many longs to read before
	/// nDisCountPer.
	/// </summary>
	public override void Save(BinaryWriter stream) {
		if( !this.bSubMessageFlag ) stream.Write(IPAddress.HostToNetworkOrder((int)_FISHING_SERVERDATA_LVUPDISCOUNT.nMsgID));
		Serializer.SaveLong(stream, this.llSeq);
		Serializer.SaveInt(stream, this.nLv);
		// The count is the list's current Count in network byte order, written like the message
		// header. An empty list writes a count of 0 and no elements.
		stream.Write(IPAddress.HostToNetworkOrder(this.vecItemId.Count));// List<long> length
		foreach( long lst in this.vecItemId )
			Serializer.SaveLong(stream, lst);
		Serializer.SaveInt(stream, this.nDisCountPer);
	}
	
	/// <summary>
	/// Restores the scalars and rebuilds vecItemId from the count prefix. The final int is read
	/// only after exactly that many longs have been consumed.
	/// </summary>
	public override void Load(BinaryReader stream) {
		if( !this.bSubMessageFlag ) {
			int nMessageIdentifier = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( nMessageIdentifier != (int)_FISHING_SERVERDATA_LVUPDISCOUNT.nMsgID )
				throw new XDRException("_FISHING_SERVERDATA_LVUPDISCOUNT.Load() - Invalid message identifier");
		}
		this.llSeq = Serializer.LoadLong(stream);
		this.nLv = Serializer.LoadInt(stream);
		// Clearing first makes reloading the same instance replace the list instead of appending
		// to it. For example, loading two IDs into an instance that already held five leaves two.
		this.vecItemId.Clear();
		// The count is byte-swapped back with NetworkToHostOrder, mirroring the write in Save. A
		// zero or negative count reads no elements.
		int nvecItemIdSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// Each iteration consumes one encoded long and appends it, so the list order matches the
		// order in which Save wrote the elements.
		for( int i = 0; i < nvecItemIdSize; ++i )
		{
			long nvecItemIdValue = Serializer.LoadLong(stream);
			this.vecItemId.Add(nvecItemIdValue);
		}
		this.nDisCountPer = Serializer.LoadInt(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }

	public long llSeq;
	public int nLv;
	/// <summary>
	/// Starts as an empty list, so a fresh instance saves a count of 0. Load refills it in place
	/// instead of replacing the reference.
	/// </summary>
	public List<long> vecItemId = new List<long>();
	public int nDisCountPer;
	/// <summary>
	/// The header value Save writes and Load requires for this message type when the sub-message
	/// flag is false.
	/// </summary>
	public const int nMsgID = 130299210;
	private bool bSubMessageFlag;
}

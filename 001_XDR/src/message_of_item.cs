/*
 * Defines four network messages, each of which turns its public fields into a binary stream and
 * back through the XDR Translator.Serializer helpers. In every class, GetLength adds up the
 * encoded size of each field, Save writes the fields, and Load reads them back, all in one fixed
 * order. Adding, removing, retyping or reordering a field in one of those methods must be mirrored
 * in the other two, or sizes and positions stop matching. A private flag, false after
 * construction, decides whether a four-byte message identifier leads the data, and Load throws
 * XDRException when that identifier does not match. The competition class nests a counted list of
 * reward-info messages inside its own encoding.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR;
using Translator = XDR.Translator;

/// <summary>
/// Item record carrying 63 public fields of mixed width: longs, UTF-8 strings, signed and unsigned
/// 32-bit integers, bytes, signed bytes, booleans and one 16-bit value. The type of each field
/// decides which Serializer helper pair encodes it.
/// </summary>
public sealed class _FISHING_ITEM_MAST : IMessage
{
		/// <summary>
		/// Written ahead of the fields when the message stands alone, and compared against by Load,
		/// so any peer expecting this value rejects a stream that carries a different one.
		/// </summary>
		public const int nMsgID = 58714890;
		/// <summary>
		/// When true, the message is encoded as embedded data, and GetLength, Save and Load all
		/// skip the identifier. Writer and reader must agree on it, or the reader is four bytes out
		/// of step from the first field on.
		/// </summary>
		private bool bSubMessageFlag;

		/// <summary>
		/// Long fields here and below go through GetLongLength, SaveLong and LoadLong.
		/// </summary>
		public long llItemId;
		/// <summary>
		/// All string fields pass the encoding name "utf-8" to GetStringLength, SaveString and
		/// LoadString. Keeping the name the same in all three keeps the computed size in step with
		/// the bytes written for non-ASCII text.
		/// </summary>
		public string strItemName;
		public string strItemSubName;
		public string strItemDesc;
		/// <summary>
		/// UInt32 fields hold 0 to 4294967295 and use the UInt helpers, while Int32 fields use the
		/// Int helpers. Changing a field between the two means switching the helper in all three
		/// methods.
		/// </summary>
		public UInt32 nItemType;
		public UInt32 nItemKind;
		public UInt32 nItemPaymentPlan;
		public UInt32 nItemUsage;
		public UInt32 nItemNum;
		public long llSaleGameMoney;
		public long llSaleCashMoney;
		public string str2dImgName;
		public string str3dImgName;
		public string strIconImgName;
		public Int32 nBuyCount;
		public Int32 nMaxCanBuyCount;
		public Int32 nSpecialCode;
		public string strMetaData;
		public UInt32 nLevel;
		public Int32 nHp;
		public UInt32 nDefaultDamage;
		public UInt32 nCriticalDamage;
		/// <summary>
		/// Byte fields are unsigned single bytes holding 0 to 255, encoded with the Byte helpers.
		/// </summary>
		public byte nMissCount;
		public byte nCriticalChance;
		public byte nBigFishChance;
		public string strTargetSpecies;
		public UInt32 nSpeciesEmergeChance;
		public UInt32 nFisheryNum;
		public byte nFortune;
		public byte nEP;
		public byte nMoneyRatio;
		public byte nAddSlot;
		public byte nCouponDcRatio;
		public byte nCouponType;
		public long llSetItemId;
		public Int32 nMaterialType;
		/// <summary>
		/// Boolean fields go through GetBooleanLength, SaveBoolean and LoadBoolean.
		/// </summary>
		public bool bNew;
		public bool bEquipItem;
		public Int32 nItemGrade;
		public bool bShopSale;
		public Int32 nShopDisplayOrder;
		public bool bRefund;
		public Int32 nSpecialValue;
		/// <summary>
		/// SByte fields are signed single bytes holding -128 to 127, kept apart from the unsigned
		/// byte fields above by using the SByte helpers.
		/// </summary>
		public SByte nAquariumDefaultSlotCnt;
		public SByte nAquariumMaxSlotCnt;
		public SByte nAquariumWide;
		public Int32 nItemSlotCnt;
		/// <summary>
		/// Declared SByte like its neighbours, so only whole values from -128 to 127 fit.
		/// </summary>
		public SByte fStunChance;
		public SByte fPoisonChance;
		public Int32 nPoisonDamage;
		/// <summary>
		/// Int16 holding -32768 to 32767, and the only field in this document encoded with the
		/// Short helpers.
		/// </summary>
		public Int16 nTimeup;
		public SByte nPetType;
		public Int32 nEnhancingType;
		public Int32 nDestroyType;
		public long llMixType;
		public SByte nAnesRareRatio;
		public SByte nAnesSpeed;
		public SByte nAnesPattern;
		public SByte nPowerUpTotalAttack;
		public SByte nVitalHeartNote;
		public SByte nVitalTotalCritical;
		public SByte nEffectPower;
		public Int32 nSalePer;

				/// <summary>
				/// A new instance is standalone, so its identifier is counted, written and checked
				/// unless SetSubMessageFlag(true) is called first. The other fields start at C#
				/// defaults: null strings, zero numbers, false booleans.
				/// </summary>
				public _FISHING_ITEM_MAST()
		{
				bSubMessageFlag=false;
		}

		/// <summary>
		/// Returns the constant whatever the sub-message flag is set to.
		/// </summary>
		public override Int32 GetID()
		{
				return nMsgID;
		}

		/// <summary>
		/// Returns the same type name that Load puts in its error message.
		/// </summary>
		public override string GetName()
		{
				return "_FISHING_ITEM_MAST";
		}

		/// <summary>
		/// The identifier's size is added only for a standalone message, then each field's size in
		/// Save's order. The result is the number of bytes Save produces only while the two methods
		/// list the same fields with the same types.
		/// </summary>
		public override Int32 GetLength()
		{
				Int32 length=0;
				// Counts the identifier through GetIntLength, though Save writes it directly with
				// stream.Write.
				if(!bSubMessageFlag)length+=Translator.Serializer.GetIntLength(nMsgID);
				length+=Translator.Serializer.GetLongLength(llItemId);
				length+=Translator.Serializer.GetStringLength(strItemName,"utf-8");
				length+=Translator.Serializer.GetStringLength(strItemSubName,"utf-8");
				length+=Translator.Serializer.GetStringLength(strItemDesc,"utf-8");
				length+=Translator.Serializer.GetUIntLength(nItemType);
				length+=Translator.Serializer.GetUIntLength(nItemKind);
				length+=Translator.Serializer.GetUIntLength(nItemPaymentPlan);
				length+=Translator.Serializer.GetUIntLength(nItemUsage);
				length+=Translator.Serializer.GetUIntLength(nItemNum);
				length+=Translator.Serializer.GetLongLength(llSaleGameMoney);
				length+=Translator.Serializer.GetLongLength(llSaleCashMoney);
				length+=Translator.Serializer.GetStringLength(str2dImgName,"utf-8");
				length+=Translator.Serializer.GetStringLength(str3dImgName,"utf-8");
				length+=Translator.Serializer.GetStringLength(strIconImgName,"utf-8");
				length+=Translator.Serializer.GetIntLength(nBuyCount);
				length+=Translator.Serializer.GetIntLength(nMaxCanBuyCount);
				length+=Translator.Serializer.GetIntLength(nSpecialCode);
				length+=Translator.Serializer.GetStringLength(strMetaData,"utf-8");
				length+=Translator.Serializer.GetUIntLength(nLevel);
				length+=Translator.Serializer.GetIntLength(nHp);
				length+=Translator.Serializer.GetUIntLength(nDefaultDamage);
				length+=Translator.Serializer.GetUIntLength(nCriticalDamage);
				length+=Translator.Serializer.GetByteLength(nMissCount);
				length+=Translator.Serializer.GetByteLength(nCriticalChance);
				length+=Translator.Serializer.GetByteLength(nBigFishChance);
				length+=Translator.Serializer.GetStringLength(strTargetSpecies,"utf-8");
				length+=Translator.Serializer.GetUIntLength(nSpeciesEmergeChance);
				length+=Translator.Serializer.GetUIntLength(nFisheryNum);
				length+=Translator.Serializer.GetByteLength(nFortune);
				length+=Translator.Serializer.GetByteLength(nEP);
				length+=Translator.Serializer.GetByteLength(nMoneyRatio);
				length+=Translator.Serializer.GetByteLength(nAddSlot);
				length+=Translator.Serializer.GetByteLength(nCouponDcRatio);
				length+=Translator.Serializer.GetByteLength(nCouponType);
				length+=Translator.Serializer.GetLongLength(llSetItemId);
				length+=Translator.Serializer.GetIntLength(nMaterialType);
				length+=Translator.Serializer.GetBooleanLength(bNew);
				length+=Translator.Serializer.GetBooleanLength(bEquipItem);
				length+=Translator.Serializer.GetIntLength(nItemGrade);
				length+=Translator.Serializer.GetBooleanLength(bShopSale);
				length+=Translator.Serializer.GetIntLength(nShopDisplayOrder);
				length+=Translator.Serializer.GetBooleanLength(bRefund);
				length+=Translator.Serializer.GetIntLength(nSpecialValue);
				length+=Translator.Serializer.GetSByteLength(nAquariumDefaultSlotCnt);
				length+=Translator.Serializer.GetSByteLength(nAquariumMaxSlotCnt);
				length+=Translator.Serializer.GetSByteLength(nAquariumWide);
				length+=Translator.Serializer.GetIntLength(nItemSlotCnt);
				length+=Translator.Serializer.GetSByteLength(fStunChance);
				length+=Translator.Serializer.GetSByteLength(fPoisonChance);
				length+=Translator.Serializer.GetIntLength(nPoisonDamage);
				length+=Translator.Serializer.GetShortLength(nTimeup);
				length+=Translator.Serializer.GetSByteLength(nPetType);
				length+=Translator.Serializer.GetIntLength(nEnhancingType);
				length+=Translator.Serializer.GetIntLength(nDestroyType);
				length+=Translator.Serializer.GetLongLength(llMixType);
				length+=Translator.Serializer.GetSByteLength(nAnesRareRatio);
				length+=Translator.Serializer.GetSByteLength(nAnesSpeed);
				length+=Translator.Serializer.GetSByteLength(nAnesPattern);
				length+=Translator.Serializer.GetSByteLength(nPowerUpTotalAttack);
				length+=Translator.Serializer.GetSByteLength(nVitalHeartNote);
				length+=Translator.Serializer.GetSByteLength(nVitalTotalCritical);
				length+=Translator.Serializer.GetSByteLength(nEffectPower);
				length+=Translator.Serializer.GetIntLength(nSalePer);
				return length;
		}

		/// <summary>
		/// Writes the fields back to back with no overall size prefix, so a reader learns where the
		/// message ends only by decoding every field in order.
		/// </summary>
		public override void Save(BinaryWriter stream)
		{
				// On a little-endian host, HostToNetworkOrder reverses the bytes, so the four
				// written bytes are big-endian; for example, a value of 1 goes out as 00 00 00 01.
				if(!bSubMessageFlag)stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
				Translator.Serializer.SaveLong(stream,llItemId);
				Translator.Serializer.SaveString(stream,strItemName,"utf-8");
				Translator.Serializer.SaveString(stream,strItemSubName,"utf-8");
				Translator.Serializer.SaveString(stream,strItemDesc,"utf-8");
				Translator.Serializer.SaveUInt(stream,nItemType);
				Translator.Serializer.SaveUInt(stream,nItemKind);
				Translator.Serializer.SaveUInt(stream,nItemPaymentPlan);
				Translator.Serializer.SaveUInt(stream,nItemUsage);
				Translator.Serializer.SaveUInt(stream,nItemNum);
				Translator.Serializer.SaveLong(stream,llSaleGameMoney);
				Translator.Serializer.SaveLong(stream,llSaleCashMoney);
				Translator.Serializer.SaveString(stream,str2dImgName,"utf-8");
				Translator.Serializer.SaveString(stream,str3dImgName,"utf-8");
				Translator.Serializer.SaveString(stream,strIconImgName,"utf-8");
				Translator.Serializer.SaveInt(stream,nBuyCount);
				Translator.Serializer.SaveInt(stream,nMaxCanBuyCount);
				Translator.Serializer.SaveInt(stream,nSpecialCode);
				Translator.Serializer.SaveString(stream,strMetaData,"utf-8");
				Translator.Serializer.SaveUInt(stream,nLevel);
				Translator.Serializer.SaveInt(stream,nHp);
				Translator.Serializer.SaveUInt(stream,nDefaultDamage);
				Translator.Serializer.SaveUInt(stream,nCriticalDamage);
				Translator.Serializer.SaveByte(stream,nMissCount);
				Translator.Serializer.SaveByte(stream,nCriticalChance);
				Translator.Serializer.SaveByte(stream,nBigFishChance);
				Translator.Serializer.SaveString(stream,strTargetSpecies,"utf-8");
				Translator.Serializer.SaveUInt(stream,nSpeciesEmergeChance);
				Translator.Serializer.SaveUInt(stream,nFisheryNum);
				Translator.Serializer.SaveByte(stream,nFortune);
				Translator.Serializer.SaveByte(stream,nEP);
				Translator.Serializer.SaveByte(stream,nMoneyRatio);
				Translator.Serializer.SaveByte(stream,nAddSlot);
				Translator.Serializer.SaveByte(stream,nCouponDcRatio);
				Translator.Serializer.SaveByte(stream,nCouponType);
				Translator.Serializer.SaveLong(stream,llSetItemId);
				Translator.Serializer.SaveInt(stream,nMaterialType);
				Translator.Serializer.SaveBoolean(stream,bNew);
				Translator.Serializer.SaveBoolean(stream,bEquipItem);
				Translator.Serializer.SaveInt(stream,nItemGrade);
				Translator.Serializer.SaveBoolean(stream,bShopSale);
				Translator.Serializer.SaveInt(stream,nShopDisplayOrder);
				Translator.Serializer.SaveBoolean(stream,bRefund);
				Translator.Serializer.SaveInt(stream,nSpecialValue);
				Translator.Serializer.SaveSByte(stream,nAquariumDefaultSlotCnt);
				Translator.Serializer.SaveSByte(stream,nAquariumMaxSlotCnt);
				Translator.Serializer.SaveSByte(stream,nAquariumWide);
				Translator.Serializer.SaveInt(stream,nItemSlotCnt);
				Translator.Serializer.SaveSByte(stream,fStunChance);
				Translator.Serializer.SaveSByte(stream,fPoisonChance);
				Translator.Serializer.SaveInt(stream,nPoisonDamage);
				Translator.Serializer.SaveShort(stream,nTimeup);
				Translator.Serializer.SaveSByte(stream,nPetType);
				Translator.Serializer.SaveInt(stream,nEnhancingType);
				Translator.Serializer.SaveInt(stream,nDestroyType);
				Translator.Serializer.SaveLong(stream,llMixType);
				Translator.Serializer.SaveSByte(stream,nAnesRareRatio);
				Translator.Serializer.SaveSByte(stream,nAnesSpeed);
				Translator.Serializer.SaveSByte(stream,nAnesPattern);
				Translator.Serializer.SaveSByte(stream,nPowerUpTotalAttack);
				Translator.Serializer.SaveSByte(stream,nVitalHeartNote);
				Translator.Serializer.SaveSByte(stream,nVitalTotalCritical);
				Translator.Serializer.SaveSByte(stream,nEffectPower);
				Translator.Serializer.SaveInt(stream,nSalePer);
		}

		/// <summary>
		/// Replaces every field from the stream in Save's order. An identifier mismatch throws
		/// before any field is assigned, so the object keeps its earlier values in that case.
		/// </summary>
		public override void Load(BinaryReader stream)
		{
				if(!bSubMessageFlag)
				{
						// ReadInt32 takes four bytes, and NetworkToHostOrder undoes the conversion
						// Save applied.
						Int32 messageID=IPAddress.NetworkToHostOrder(stream.ReadInt32());
						if(messageID != nMsgID)throw new XDRException("_FISHING_ITEM_MAST.Load() - Invalid message identifier");
				}
				// Each assignment takes its value from the next read, so this sequence must match
				// Save's writes line for line.
				llItemId=Translator.Serializer.LoadLong(stream);
				strItemName=Translator.Serializer.LoadString(stream,"utf-8");
				strItemSubName=Translator.Serializer.LoadString(stream,"utf-8");
				strItemDesc=Translator.Serializer.LoadString(stream,"utf-8");
				nItemType=Translator.Serializer.LoadUInt(stream);
				nItemKind=Translator.Serializer.LoadUInt(stream);
				nItemPaymentPlan=Translator.Serializer.LoadUInt(stream);
				nItemUsage=Translator.Serializer.LoadUInt(stream);
				nItemNum=Translator.Serializer.LoadUInt(stream);
				llSaleGameMoney=Translator.Serializer.LoadLong(stream);
				llSaleCashMoney=Translator.Serializer.LoadLong(stream);
				str2dImgName=Translator.Serializer.LoadString(stream,"utf-8");
				str3dImgName=Translator.Serializer.LoadString(stream,"utf-8");
				strIconImgName=Translator.Serializer.LoadString(stream,"utf-8");
				nBuyCount=Translator.Serializer.LoadInt(stream);
				nMaxCanBuyCount=Translator.Serializer.LoadInt(stream);
				nSpecialCode=Translator.Serializer.LoadInt(stream);
				strMetaData=Translator.Serializer.LoadString(stream,"utf-8");
				nLevel=Translator.Serializer.LoadUInt(stream);
				nHp=Translator.Serializer.LoadInt(stream);
				nDefaultDamage=Translator.Serializer.LoadUInt(stream);
				nCriticalDamage=Translator.Serializer.LoadUInt(stream);
				nMissCount=Translator.Serializer.LoadByte(stream);
				nCriticalChance=Translator.Serializer.LoadByte(stream);
				nBigFishChance=Translator.Serializer.LoadByte(stream);
				strTargetSpecies=Translator.Serializer.LoadString(stream,"utf-8");
				nSpeciesEmergeChance=Translator.Serializer.LoadUInt(stream);
				nFisheryNum=Translator.Serializer.LoadUInt(stream);
				nFortune=Translator.Serializer.LoadByte(stream);
				nEP=Translator.Serializer.LoadByte(stream);
				nMoneyRatio=Translator.Serializer.LoadByte(stream);
				nAddSlot=Translator.Serializer.LoadByte(stream);
				nCouponDcRatio=Translator.Serializer.LoadByte(stream);
				nCouponType=Translator.Serializer.LoadByte(stream);
				llSetItemId=Translator.Serializer.LoadLong(stream);
				nMaterialType=Translator.Serializer.LoadInt(stream);
				bNew=Translator.Serializer.LoadBoolean(stream);
				bEquipItem=Translator.Serializer.LoadBoolean(stream);
				nItemGrade=Translator.Serializer.LoadInt(stream);
				bShopSale=Translator.Serializer.LoadBoolean(stream);
				nShopDisplayOrder=Translator.Serializer.LoadInt(stream);
				bRefund=Translator.Serializer.LoadBoolean(stream);
				nSpecialValue=Translator.Serializer.LoadInt(stream);
				nAquariumDefaultSlotCnt=Translator.Serializer.LoadSByte(stream);
				nAquariumMaxSlotCnt=Translator.Serializer.LoadSByte(stream);
				nAquariumWide=Translator.Serializer.LoadSByte(stream);
				nItemSlotCnt=Translator.Serializer.LoadInt(stream);
				fStunChance=Translator.Serializer.LoadSByte(stream);
				fPoisonChance=Translator.Serializer.LoadSByte(stream);
				nPoisonDamage=Translator.Serializer.LoadInt(stream);
				nTimeup=Translator.Serializer.LoadShort(stream);
				nPetType=Translator.Serializer.LoadSByte(stream);
				nEnhancingType=Translator.Serializer.LoadInt(stream);
				nDestroyType=Translator.Serializer.LoadInt(stream);
				llMixType=Translator.Serializer.LoadLong(stream);
				nAnesRareRatio=Translator.Serializer.LoadSByte(stream);
				nAnesSpeed=Translator.Serializer.LoadSByte(stream);
				nAnesPattern=Translator.Serializer.LoadSByte(stream);
				nPowerUpTotalAttack=Translator.Serializer.LoadSByte(stream);
				nVitalHeartNote=Translator.Serializer.LoadSByte(stream);
				nVitalTotalCritical=Translator.Serializer.LoadSByte(stream);
				nEffectPower=Translator.Serializer.LoadSByte(stream);
				nSalePer=Translator.Serializer.LoadInt(stream);
		}

		/// <summary>
		/// GetLength, Save and Load all read this flag, so set it before calling any of them and
		/// keep it the same for the writer and the reader.
		/// </summary>
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
				this.bSubMessageFlag=bSubMessageFlag;
		}

		/// <summary>
		/// Reports the current flag for callers that need to know whether an identifier will be
		/// counted, written or expected.
		/// </summary>
		public override bool GetSubMessageFlag()
		{
				return bSubMessageFlag;
		}

}

/// <summary>
/// Two-field record pairing an Int32 fish identifier with an Int32 rank; its encoding follows the
/// same rules as the item record.
/// </summary>
public sealed class _FISHING_FISHSIZE_PUBLICRECORD : IMessage
{
		/// <summary>
		/// Identifier for this record type, used only when the record is encoded standalone.
		/// </summary>
		public const int nMsgID = 105548682;
		private bool bSubMessageFlag;

		public Int32 nFishID;
		public Int32 nRank;

				/// <summary>
				/// Starts standalone, with both integers at zero.
				/// </summary>
				public _FISHING_FISHSIZE_PUBLICRECORD()
		{
				bSubMessageFlag=false;
		}

		public override Int32 GetID()
		{
				return nMsgID;
		}

		public override string GetName()
		{
				return "_FISHING_FISHSIZE_PUBLICRECORD";
		}

		/// <summary>
		/// Gives the identifier's size when standalone, plus two GetIntLength results.
		/// </summary>
		public override Int32 GetLength()
		{
				Int32 length=0;
				if(!bSubMessageFlag)length+=Translator.Serializer.GetIntLength(nMsgID);
				length+=Translator.Serializer.GetIntLength(nFishID);
				length+=Translator.Serializer.GetIntLength(nRank);
				return length;
		}

		public override void Save(BinaryWriter stream)
		{
				// Same big-endian identifier step as the other classes, skipped for an embedded
				// record.
				if(!bSubMessageFlag)stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
				Translator.Serializer.SaveInt(stream,nFishID);
				Translator.Serializer.SaveInt(stream,nRank);
		}

		/// <summary>
		/// Reads the two integers in the order Save writes them: fish id first, then rank.
		/// </summary>
		public override void Load(BinaryReader stream)
		{
				if(!bSubMessageFlag)
				{
						Int32 messageID=IPAddress.NetworkToHostOrder(stream.ReadInt32());
						// Throws before either field changes, leaving the old values in place.
						if(messageID != nMsgID)throw new XDRException("_FISHING_FISHSIZE_PUBLICRECORD.Load() - Invalid message identifier");
				}
				nFishID=Translator.Serializer.LoadInt(stream);
				nRank=Translator.Serializer.LoadInt(stream);
		}

		/// <summary>
		/// Must be set before GetLength, Save or Load to have any effect on them.
		/// </summary>
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
				this.bSubMessageFlag=bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
				return bSubMessageFlag;
		}

}

/// <summary>
/// Reward row: a UTF-8 description, a start and end rank, two long amounts, an item id and an item
/// count. The competition message holds a list of these.
/// </summary>
public sealed class _FISHING_CompetitionRewardInfo : IMessage
{
		public const int nMsgID = 113529098;
		private bool bSubMessageFlag;

		public string strRewardDesc;
		/// <summary>
		/// Both ranks are plain Int32 values; nothing here checks that the start rank is at most
		/// the end rank.
		/// </summary>
		public Int32 nStartRank;
		public Int32 nEndRank;
		public long llGameMoney;
		public long llCashMoney;
		public long llItemId;
		public Int32 nItemCount;

				/// <summary>
				/// Starts standalone, with a null description and zeroed numbers.
				/// </summary>
				public _FISHING_CompetitionRewardInfo()
		{
				bSubMessageFlag=false;
		}

		public override Int32 GetID()
		{
				return nMsgID;
		}

		public override string GetName()
		{
				return "_FISHING_CompetitionRewardInfo";
		}

		/// <summary>
		/// Adds the identifier's size when standalone, then one string, three ints and three longs,
		/// in Save's order.
		/// </summary>
		public override Int32 GetLength()
		{
				Int32 length=0;
				if(!bSubMessageFlag)length+=Translator.Serializer.GetIntLength(nMsgID);
				length+=Translator.Serializer.GetStringLength(strRewardDesc,"utf-8");
				length+=Translator.Serializer.GetIntLength(nStartRank);
				length+=Translator.Serializer.GetIntLength(nEndRank);
				length+=Translator.Serializer.GetLongLength(llGameMoney);
				length+=Translator.Serializer.GetLongLength(llCashMoney);
				length+=Translator.Serializer.GetLongLength(llItemId);
				length+=Translator.Serializer.GetIntLength(nItemCount);
				return length;
		}

		/// <summary>
		/// Writes the description first, then ranks, amounts, item id and count; Load expects
		/// exactly this sequence.
		/// </summary>
		public override void Save(BinaryWriter stream)
		{
				if(!bSubMessageFlag)stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
				Translator.Serializer.SaveString(stream,strRewardDesc,"utf-8");
				Translator.Serializer.SaveInt(stream,nStartRank);
				Translator.Serializer.SaveInt(stream,nEndRank);
				Translator.Serializer.SaveLong(stream,llGameMoney);
				Translator.Serializer.SaveLong(stream,llCashMoney);
				Translator.Serializer.SaveLong(stream,llItemId);
				Translator.Serializer.SaveInt(stream,nItemCount);
		}

		/// <summary>
		/// Reads the fields back in Save's order, after checking the identifier when standalone.
		/// </summary>
		public override void Load(BinaryReader stream)
		{
				if(!bSubMessageFlag)
				{
						Int32 messageID=IPAddress.NetworkToHostOrder(stream.ReadInt32());
						// Throws before any field is assigned, so a failed load leaves the
						// previous row intact.
						if(messageID != nMsgID)throw new XDRException("_FISHING_CompetitionRewardInfo.Load() - Invalid message identifier");
				}
				strRewardDesc=Translator.Serializer.LoadString(stream,"utf-8");
				nStartRank=Translator.Serializer.LoadInt(stream);
				nEndRank=Translator.Serializer.LoadInt(stream);
				llGameMoney=Translator.Serializer.LoadLong(stream);
				llCashMoney=Translator.Serializer.LoadLong(stream);
				llItemId=Translator.Serializer.LoadLong(stream);
				nItemCount=Translator.Serializer.LoadInt(stream);
		}

		/// <summary>
		/// The nesting parent may change this flag; here it only controls whether the identifier is
		/// handled.
		/// </summary>
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
				this.bSubMessageFlag=bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
				return bSubMessageFlag;
		}

}

/// <summary>
/// Competition record: fixed scalar fields followed by a variable-length list of reward rows. The
/// list is encoded as a four-byte count and then each element.
/// </summary>
public sealed class _FISHING_FishingCompetitionMastInfo : IMessage
{
		/// <summary>
		/// Identifier checked only when this record is loaded standalone.
		/// </summary>
		public const int nMsgID = 185931162;
		private bool bSubMessageFlag;

		public Int32 nCompetitionID;
		public Int32 nCompetitionType;
		public string strCompetitionTitle;
		public string strCompetitionMessage;
		public bool bOpened;
		public bool bResult;
		public Int32 nFisheryId;
		public Int32 nTargetFishType;
		public Int32 nMinLevel;
		public Int32 nFishSetCount;
		public Int32 nFishCount;
		public long llTicketSaleStartDate;
		public long llTicketSaleEndDate;
		public Int32 nTicketPriceCash;
		public Int32 nTicketPriceMoney;
		public long llCompetitionDate;
		public long llCompetitionResultDate;
		 /// <summary>
		 /// Set up as an empty list at construction, so a fresh instance saves a count of zero.
		 /// Load clears and refills this same list object.
		 /// </summary>
		 public List<_FISHING_CompetitionRewardInfo>  vecRewardInfo=new List<_FISHING_CompetitionRewardInfo>();

				public _FISHING_FishingCompetitionMastInfo()
		{
				bSubMessageFlag=false;
		}

		public override Int32 GetID()
		{
				return nMsgID;
		}

		public override string GetName()
		{
				return "_FISHING_FishingCompetitionMastInfo";
		}

		/// <summary>
		/// The result covers fixed fields, the four-byte count and every element. For example, with
		/// two rewards it is the fixed-field total plus 4 plus the two GetMessageLength results.
		/// </summary>
		public override Int32 GetLength()
		{
				Int32 length=0;
				if(!bSubMessageFlag)length+=Translator.Serializer.GetIntLength(nMsgID);
				length+=Translator.Serializer.GetIntLength(nCompetitionID);
				length+=Translator.Serializer.GetIntLength(nCompetitionType);
				length+=Translator.Serializer.GetStringLength(strCompetitionTitle,"utf-8");
				length+=Translator.Serializer.GetStringLength(strCompetitionMessage,"utf-8");
				length+=Translator.Serializer.GetBooleanLength(bOpened);
				length+=Translator.Serializer.GetBooleanLength(bResult);
				length+=Translator.Serializer.GetIntLength(nFisheryId);
				length+=Translator.Serializer.GetIntLength(nTargetFishType);
				length+=Translator.Serializer.GetIntLength(nMinLevel);
				length+=Translator.Serializer.GetIntLength(nFishSetCount);
				length+=Translator.Serializer.GetIntLength(nFishCount);
				length+=Translator.Serializer.GetLongLength(llTicketSaleStartDate);
				length+=Translator.Serializer.GetLongLength(llTicketSaleEndDate);
				length+=Translator.Serializer.GetIntLength(nTicketPriceCash);
				length+=Translator.Serializer.GetIntLength(nTicketPriceMoney);
				length+=Translator.Serializer.GetLongLength(llCompetitionDate);
				length+=Translator.Serializer.GetLongLength(llCompetitionResultDate);
				// These four bytes are the element count, which Save writes directly with
				// stream.Write rather than through a Serializer helper.
				length+=4;
			// Each element's size comes from GetMessageLength, so it reflects however SaveMessage
			// will encode that element.
			foreach(IMessage message in vecRewardInfo)length+=Translator.Serializer.GetMessageLength(message);
				return length;
		}

		/// <summary>
		/// Writes the scalar fields first and the reward list last, matching GetLength and Load.
		/// </summary>
		public override void Save(BinaryWriter stream)
		{
				if(!bSubMessageFlag)stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
				Translator.Serializer.SaveInt(stream,nCompetitionID);
				Translator.Serializer.SaveInt(stream,nCompetitionType);
				Translator.Serializer.SaveString(stream,strCompetitionTitle,"utf-8");
				Translator.Serializer.SaveString(stream,strCompetitionMessage,"utf-8");
				Translator.Serializer.SaveBoolean(stream,bOpened);
				Translator.Serializer.SaveBoolean(stream,bResult);
				Translator.Serializer.SaveInt(stream,nFisheryId);
				Translator.Serializer.SaveInt(stream,nTargetFishType);
				Translator.Serializer.SaveInt(stream,nMinLevel);
				Translator.Serializer.SaveInt(stream,nFishSetCount);
				Translator.Serializer.SaveInt(stream,nFishCount);
				Translator.Serializer.SaveLong(stream,llTicketSaleStartDate);
				Translator.Serializer.SaveLong(stream,llTicketSaleEndDate);
				Translator.Serializer.SaveInt(stream,nTicketPriceCash);
				Translator.Serializer.SaveInt(stream,nTicketPriceMoney);
				Translator.Serializer.SaveLong(stream,llCompetitionDate);
				Translator.Serializer.SaveLong(stream,llCompetitionResultDate);
				// The count goes out in network order; on a little-endian host, two rewards are
				// written as 00 00 00 02.
				stream.Write(IPAddress.HostToNetworkOrder(vecRewardInfo.Count));
				 // Elements go out in list order through SaveMessage, and Load appends them back
				 // in that same order.
				 foreach(IMessage message in vecRewardInfo)Translator.Serializer.SaveMessage(stream,message);
		}

		/// <summary>
		/// Reads the scalars in Save's order, then rebuilds the reward list from its count and
		/// elements.
		/// </summary>
		public override void Load(BinaryReader stream)
		{
				if(!bSubMessageFlag)
				{
						Int32 messageID=IPAddress.NetworkToHostOrder(stream.ReadInt32());
						// Throws before any field or the list is touched.
						if(messageID != nMsgID)throw new XDRException("_FISHING_FishingCompetitionMastInfo.Load() - Invalid message identifier");
				}
				nCompetitionID=Translator.Serializer.LoadInt(stream);
				nCompetitionType=Translator.Serializer.LoadInt(stream);
				strCompetitionTitle=Translator.Serializer.LoadString(stream,"utf-8");
				strCompetitionMessage=Translator.Serializer.LoadString(stream,"utf-8");
				bOpened=Translator.Serializer.LoadBoolean(stream);
				bResult=Translator.Serializer.LoadBoolean(stream);
				nFisheryId=Translator.Serializer.LoadInt(stream);
				nTargetFishType=Translator.Serializer.LoadInt(stream);
				nMinLevel=Translator.Serializer.LoadInt(stream);
				nFishSetCount=Translator.Serializer.LoadInt(stream);
				nFishCount=Translator.Serializer.LoadInt(stream);
				llTicketSaleStartDate=Translator.Serializer.LoadLong(stream);
				llTicketSaleEndDate=Translator.Serializer.LoadLong(stream);
				nTicketPriceCash=Translator.Serializer.LoadInt(stream);
				nTicketPriceMoney=Translator.Serializer.LoadInt(stream);
				llCompetitionDate=Translator.Serializer.LoadLong(stream);
				llCompetitionResultDate=Translator.Serializer.LoadLong(stream);
				// Empties the list first so a reused instance does not keep rewards from an
				// earlier load; without this, the list would grow with each Load.
				vecRewardInfo.Clear();
				// The count is read as a signed Int32; zero or a negative value skips the loop and
				// leaves the list empty.
				Int32 vecRewardInfoSize=IPAddress.NetworkToHostOrder(stream.ReadInt32());
				for(Int32 i=0; i < vecRewardInfoSize; i++)
				{
						// A new object is made for each element, so list entries never share
						// state, and each starts with its flag false.
						_FISHING_CompetitionRewardInfo vecRewardInfoItem=new _FISHING_CompetitionRewardInfo();
						// LoadMessage fills the new element from the stream before it is appended.
						Translator.Serializer.LoadMessage(stream,vecRewardInfoItem);
						vecRewardInfo.Add(vecRewardInfoItem);
				}
		}

		/// <summary>
		/// Controls only this record's identifier; the flags of the nested reward rows are not
		/// changed here.
		/// </summary>
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
				this.bSubMessageFlag=bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
				return bSubMessageFlag;
		}

}

/*
 * Packs one item's master data into a binary stream and reads it back. The layout has the same 33
 * fields in the same order as _FISHING_MAST_ITEM_Mast_SaveData, then seven more: stun and poison
 * chances, poison damage, pet type, enhancing, destroy and mix types. GetLength sums the encoded
 * sizes, Save writes and Load reads in that one order, and all three must stay aligned. A private,
 * never-serialized sub-message flag decides whether a 4-byte identifier leads the data. Because
 * the identifiers differ, this Load throws on bytes written by the shorter record even though the
 * field prefix matches.
 */
using System.IO;
using System.Net;

public sealed class _FISHING_MAST_ITEM_Mast_SaveDataEx : XDR.IMessage
{
    /// <summary>
    /// Differs from the identifier of _FISHING_MAST_ITEM_Mast_SaveData, so Load tells the two
    /// layouts apart by this header alone; with the flag on, nothing distinguishes them.
    /// </summary>
    public const int nMsgID = 205408922;

    /// <summary>
    /// Set to false by the constructor; when true, GetLength, Save and Load all skip the
    /// identifier.
    /// </summary>
    private bool bSubMessageFlag;
    public bool bNew;
    public bool bEquipItem;
    public int nItemGrade;
    public long llSaleGameMoney;
    public long llSaleCashMoney;
    public string str2dImgName;
    public string str3dImgName;
    /// <summary>
    /// Unsigned: an unchecked cast of -1 stores 4294967295.
    /// </summary>
    public uint nLevel;
    public int nHp;
    public uint nDefaultDamage;
    public uint nCriticalDamage;
    /// <summary>
    /// Byte fields hold 0 to 255; an unchecked cast of 300 stores 44.
    /// </summary>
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
    /// <summary>
    /// Despite the name, this is a signed byte, so it holds whole numbers from -128 to 127; an
    /// unchecked cast of 200 stores -56.
    /// </summary>
    public sbyte fStunChance;
    /// <summary>
    /// Also a signed byte, serialized with SaveSByte and LoadSByte like fStunChance.
    /// </summary>
    public sbyte fPoisonChance;
    public int nPoisonDamage;
    public sbyte nPetType;
    public int nEnhancingType;
    public int nDestroyType;
    /// <summary>
    /// The only 64-bit field among the seven trailing fields, written and read with the long
    /// routines.
    /// </summary>
    public long llMixType;

    /// <summary>
    /// A new instance writes the identifier header by default; data fields start at zero, false or
    /// null.
    /// </summary>
    public _FISHING_MAST_ITEM_Mast_SaveDataEx()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_FISHING_MAST_ITEM_Mast_SaveDataEx";
    }

    /// <summary>
    /// Returns the byte count Save should produce; it is larger than the shorter record's length by
    /// the seven trailing terms.
    /// </summary>
    public override int GetLength()
    {
        int nDataLength = 0;

        // With the flag off, the identifier's int length is included, matching the 4 bytes Save
        // writes.
        if (!bSubMessageFlag)
        {
            nDataLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        nDataLength += XDR.Translator.Serializer.GetBooleanLength(bNew);
        nDataLength += XDR.Translator.Serializer.GetBooleanLength(bEquipItem);
        nDataLength += XDR.Translator.Serializer.GetIntLength(nItemGrade);
        nDataLength += XDR.Translator.Serializer.GetLongLength(llSaleGameMoney);
        nDataLength += XDR.Translator.Serializer.GetLongLength(llSaleCashMoney);
        // Strings use "utf-8" here as in Save and Load, so all three must change together.
        nDataLength += XDR.Translator.Serializer.GetStringLength(str2dImgName, "utf-8");
        nDataLength += XDR.Translator.Serializer.GetStringLength(str3dImgName, "utf-8");
        nDataLength += XDR.Translator.Serializer.GetUIntLength(nLevel);
        nDataLength += XDR.Translator.Serializer.GetIntLength(nHp);
        nDataLength += XDR.Translator.Serializer.GetUIntLength(nDefaultDamage);
        nDataLength += XDR.Translator.Serializer.GetUIntLength(nCriticalDamage);
        nDataLength += XDR.Translator.Serializer.GetByteLength(nFishSize1_2BadCnt);
        nDataLength += XDR.Translator.Serializer.GetByteLength(nFishSize3BadCnt);
        nDataLength += XDR.Translator.Serializer.GetByteLength(nFishSize4BadCnt);
        nDataLength += XDR.Translator.Serializer.GetByteLength(nFishSize5BadCnt);
        nDataLength += XDR.Translator.Serializer.GetByteLength(nCriticalChance);
        nDataLength += XDR.Translator.Serializer.GetByteLength(nBigFishChance);
        nDataLength += XDR.Translator.Serializer.GetStringLength(strTargetSpecies, "utf-8");
        nDataLength += XDR.Translator.Serializer.GetUIntLength(nSpeciesEmergeChance);
        nDataLength += XDR.Translator.Serializer.GetUIntLength(nFisheryNum);
        nDataLength += XDR.Translator.Serializer.GetByteLength(nFortune);
        nDataLength += XDR.Translator.Serializer.GetByteLength(nEP);
        nDataLength += XDR.Translator.Serializer.GetByteLength(nMoneyRatio);
        nDataLength += XDR.Translator.Serializer.GetByteLength(nAddSlot);
        nDataLength += XDR.Translator.Serializer.GetByteLength(nCouponDcRatio);
        nDataLength += XDR.Translator.Serializer.GetByteLength(nCouponType);
        nDataLength += XDR.Translator.Serializer.GetStringLength(strSetItemId, "utf-8");
        nDataLength += XDR.Translator.Serializer.GetIntLength(nMaterialType);
        nDataLength += XDR.Translator.Serializer.GetBooleanLength(bRefund);
        nDataLength += XDR.Translator.Serializer.GetIntLength(nSpecialValue);
        nDataLength += XDR.Translator.Serializer.GetSByteLength(nAquariumDefaultSlotCnt);
        nDataLength += XDR.Translator.Serializer.GetSByteLength(nAquariumMaxSlotCnt);
        nDataLength += XDR.Translator.Serializer.GetSByteLength(nAquariumWide);
        // The seven trailing fields start here, after nAquariumWide, in the same order as in Save
        // and Load.
        nDataLength += XDR.Translator.Serializer.GetSByteLength(fStunChance);
        nDataLength += XDR.Translator.Serializer.GetSByteLength(fPoisonChance);
        nDataLength += XDR.Translator.Serializer.GetIntLength(nPoisonDamage);
        nDataLength += XDR.Translator.Serializer.GetSByteLength(nPetType);
        nDataLength += XDR.Translator.Serializer.GetIntLength(nEnhancingType);
        nDataLength += XDR.Translator.Serializer.GetIntLength(nDestroyType);
        // llMixType is counted last, as it is written and read last.
        nDataLength += XDR.Translator.Serializer.GetLongLength(llMixType);

        return nDataLength;
    }

    /// <summary>
    /// Writes the optional identifier, then every field with no length prefix, so the reader must
    /// know this exact layout.
    /// </summary>
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // HostToNetworkOrder sets network byte order before BinaryWriter.Write(int) emits 4
            // bytes; Load reverses this with NetworkToHostOrder.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveBoolean(stream, bNew);
        XDR.Translator.Serializer.SaveBoolean(stream, bEquipItem);
        XDR.Translator.Serializer.SaveInt(stream, nItemGrade);
        XDR.Translator.Serializer.SaveLong(stream, llSaleGameMoney);
        XDR.Translator.Serializer.SaveLong(stream, llSaleCashMoney);
        XDR.Translator.Serializer.SaveString(stream, str2dImgName, "utf-8");
        XDR.Translator.Serializer.SaveString(stream, str3dImgName, "utf-8");
        XDR.Translator.Serializer.SaveUInt(stream, nLevel);
        XDR.Translator.Serializer.SaveInt(stream, nHp);
        XDR.Translator.Serializer.SaveUInt(stream, nDefaultDamage);
        XDR.Translator.Serializer.SaveUInt(stream, nCriticalDamage);
        XDR.Translator.Serializer.SaveByte(stream, nFishSize1_2BadCnt);
        XDR.Translator.Serializer.SaveByte(stream, nFishSize3BadCnt);
        XDR.Translator.Serializer.SaveByte(stream, nFishSize4BadCnt);
        XDR.Translator.Serializer.SaveByte(stream, nFishSize5BadCnt);
        XDR.Translator.Serializer.SaveByte(stream, nCriticalChance);
        XDR.Translator.Serializer.SaveByte(stream, nBigFishChance);
        XDR.Translator.Serializer.SaveString(stream, strTargetSpecies, "utf-8");
        XDR.Translator.Serializer.SaveUInt(stream, nSpeciesEmergeChance);
        XDR.Translator.Serializer.SaveUInt(stream, nFisheryNum);
        XDR.Translator.Serializer.SaveByte(stream, nFortune);
        XDR.Translator.Serializer.SaveByte(stream, nEP);
        XDR.Translator.Serializer.SaveByte(stream, nMoneyRatio);
        XDR.Translator.Serializer.SaveByte(stream, nAddSlot);
        XDR.Translator.Serializer.SaveByte(stream, nCouponDcRatio);
        XDR.Translator.Serializer.SaveByte(stream, nCouponType);
        // strSetItemId keeps the same slot as in the shorter record, so the shared prefix stays
        // byte-compatible.
        XDR.Translator.Serializer.SaveString(stream, strSetItemId, "utf-8");
        XDR.Translator.Serializer.SaveInt(stream, nMaterialType);
        XDR.Translator.Serializer.SaveBoolean(stream, bRefund);
        XDR.Translator.Serializer.SaveInt(stream, nSpecialValue);
        XDR.Translator.Serializer.SaveSByte(stream, nAquariumDefaultSlotCnt);
        XDR.Translator.Serializer.SaveSByte(stream, nAquariumMaxSlotCnt);
        XDR.Translator.Serializer.SaveSByte(stream, nAquariumWide);
        // The trailing fields follow directly after nAquariumWide, with no marker between the
        // shared prefix and the added part.
        XDR.Translator.Serializer.SaveSByte(stream, fStunChance);
        XDR.Translator.Serializer.SaveSByte(stream, fPoisonChance);
        XDR.Translator.Serializer.SaveInt(stream, nPoisonDamage);
        XDR.Translator.Serializer.SaveSByte(stream, nPetType);
        XDR.Translator.Serializer.SaveInt(stream, nEnhancingType);
        XDR.Translator.Serializer.SaveInt(stream, nDestroyType);
        // Last write; with the flag on, the stream holds only field data.
        XDR.Translator.Serializer.SaveLong(stream, llMixType);
    }

    /// <summary>
    /// Overwrites this instance's fields from the stream, so the sub-message flag must match how
    /// the data was saved.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nGetID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // When this throws, 4 bytes have been read and no field has changed.
            if (nGetID != nMsgID)
            {
                throw new XDR.XDRException("_FISHING_MAST_ITEM_Mast_SaveDataEx.Load() - Invalid message identifier");
            }
        }

        // Each field is assigned as soon as it is read, so a failure partway leaves the earlier
        // fields updated and the later ones unchanged.
        bNew = XDR.Translator.Serializer.LoadBoolean(stream);
        bEquipItem = XDR.Translator.Serializer.LoadBoolean(stream);
        nItemGrade = XDR.Translator.Serializer.LoadInt(stream);
        llSaleGameMoney = XDR.Translator.Serializer.LoadLong(stream);
        llSaleCashMoney = XDR.Translator.Serializer.LoadLong(stream);
        // Read with "utf-8" in the same 2D-then-3D order Save used.
        str2dImgName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        str3dImgName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        nLevel = XDR.Translator.Serializer.LoadUInt(stream);
        nHp = XDR.Translator.Serializer.LoadInt(stream);
        nDefaultDamage = XDR.Translator.Serializer.LoadUInt(stream);
        nCriticalDamage = XDR.Translator.Serializer.LoadUInt(stream);
        nFishSize1_2BadCnt = XDR.Translator.Serializer.LoadByte(stream);
        nFishSize3BadCnt = XDR.Translator.Serializer.LoadByte(stream);
        nFishSize4BadCnt = XDR.Translator.Serializer.LoadByte(stream);
        nFishSize5BadCnt = XDR.Translator.Serializer.LoadByte(stream);
        nCriticalChance = XDR.Translator.Serializer.LoadByte(stream);
        nBigFishChance = XDR.Translator.Serializer.LoadByte(stream);
        strTargetSpecies = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        nSpeciesEmergeChance = XDR.Translator.Serializer.LoadUInt(stream);
        nFisheryNum = XDR.Translator.Serializer.LoadUInt(stream);
        nFortune = XDR.Translator.Serializer.LoadByte(stream);
        nEP = XDR.Translator.Serializer.LoadByte(stream);
        nMoneyRatio = XDR.Translator.Serializer.LoadByte(stream);
        nAddSlot = XDR.Translator.Serializer.LoadByte(stream);
        nCouponDcRatio = XDR.Translator.Serializer.LoadByte(stream);
        nCouponType = XDR.Translator.Serializer.LoadByte(stream);
        strSetItemId = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        nMaterialType = XDR.Translator.Serializer.LoadInt(stream);
        bRefund = XDR.Translator.Serializer.LoadBoolean(stream);
        nSpecialValue = XDR.Translator.Serializer.LoadInt(stream);
        // The aquarium values are read as signed bytes, so each comes back within -128 to 127.
        nAquariumDefaultSlotCnt = XDR.Translator.Serializer.LoadSByte(stream);
        nAquariumMaxSlotCnt = XDR.Translator.Serializer.LoadSByte(stream);
        nAquariumWide = XDR.Translator.Serializer.LoadSByte(stream);
        // These reads need bytes past the point where the shorter record ends; a stream written by
        // that record, with the flag on, runs out here.
        fStunChance = XDR.Translator.Serializer.LoadSByte(stream);
        fPoisonChance = XDR.Translator.Serializer.LoadSByte(stream);
        nPoisonDamage = XDR.Translator.Serializer.LoadInt(stream);
        nPetType = XDR.Translator.Serializer.LoadSByte(stream);
        nEnhancingType = XDR.Translator.Serializer.LoadInt(stream);
        nDestroyType = XDR.Translator.Serializer.LoadInt(stream);
        // Reads the final long; the stream position then sits just past this record's data.
        llMixType = XDR.Translator.Serializer.LoadLong(stream);
    }

    /// <summary>
    /// This flag is not part of the serialized data, so the reader sets it independently of the
    /// writer.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

/*
 * Packs one item's master data into a binary stream and reads it back: flags, grade, prices, image
 * names, combat stats, per-size counts, chances, species and fishery values, coupon values, set
 * id, material, refund flag and aquarium slot values. GetLength sums the encoded size of every
 * field, Save writes them, and Load reads them in one fixed order that all three methods must
 * share. A private sub-message flag, which is never itself serialized, controls whether a 4-byte
 * identifier leads the data. Both sides must therefore agree on that flag, and on the exact field
 * order, before calling Save or Load.
 */
using System.IO;
using System.Net;

public sealed class _FISHING_MAST_ITEM_Mast_SaveData : XDR.IMessage
{
    /// <summary>
    /// Leads the stream when the sub-message flag is off and is checked by Load; it differs from
    /// the identifiers of the BuyCash and Ex records, so their bytes fail the check here.
    /// </summary>
    public const int nMsgID = 100791146;

    /// <summary>
    /// When true, the identifier is skipped in GetLength, Save and Load, and the stream begins
    /// directly with bNew.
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
    /// Unsigned, so no negative level can be held; an unchecked cast of -1 becomes 4294967295.
    /// </summary>
    public uint nLevel;
    public int nHp;
    public uint nDefaultDamage;
    public uint nCriticalDamage;
    /// <summary>
    /// These byte fields hold 0 to 255; an unchecked cast of 300 stores 44, and that smaller value
    /// is what gets serialized.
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
    /// <summary>
    /// Signed bytes holding -128 to 127; an unchecked cast of 200 stores -56, which Load then
    /// returns as -56.
    /// </summary>
    public sbyte nAquariumDefaultSlotCnt;
    public sbyte nAquariumMaxSlotCnt;
    public sbyte nAquariumWide;

    /// <summary>
    /// Starts as a standalone record with the identifier header; every data field keeps its default
    /// of zero, false or null until assigned or loaded.
    /// </summary>
    public _FISHING_MAST_ITEM_Mast_SaveData()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_FISHING_MAST_ITEM_Mast_SaveData";
    }

    /// <summary>
    /// The result is the byte count Save is expected to produce, so a caller can size a buffer
    /// before writing.
    /// </summary>
    public override int GetLength()
    {
        int nDataLength = 0;

        // With the flag off, the identifier adds its int length; with it on, that term is absent
        // and the total drops by the same amount.
        if (!bSubMessageFlag)
        {
            nDataLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }

        nDataLength += XDR.Translator.Serializer.GetBooleanLength(bNew);
        nDataLength += XDR.Translator.Serializer.GetBooleanLength(bEquipItem);
        nDataLength += XDR.Translator.Serializer.GetIntLength(nItemGrade);
        nDataLength += XDR.Translator.Serializer.GetLongLength(llSaleGameMoney);
        nDataLength += XDR.Translator.Serializer.GetLongLength(llSaleCashMoney);
        // Strings are measured with the same "utf-8" name Save and Load use, so a change of
        // encoding must be made in all three places.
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
        // The three aquarium values are summed as signed bytes, matching SaveSByte and LoadSByte
        // below.
        nDataLength += XDR.Translator.Serializer.GetSByteLength(nAquariumDefaultSlotCnt);
        nDataLength += XDR.Translator.Serializer.GetSByteLength(nAquariumMaxSlotCnt);
        nDataLength += XDR.Translator.Serializer.GetSByteLength(nAquariumWide);

        // The total covers only the fields listed above; a newly added field needs a term here, a
        // Save call and a Load call in the same position.
        return nDataLength;
    }

    /// <summary>
    /// Writes nothing but field values, plus the optional identifier, with no length prefix; a
    /// reader must know the layout in advance.
    /// </summary>
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // BinaryWriter.Write(int) writes 4 bytes, after HostToNetworkOrder has put the value
            // in network byte order; Load reverses both steps.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveBoolean(stream, bNew);
        XDR.Translator.Serializer.SaveBoolean(stream, bEquipItem);
        XDR.Translator.Serializer.SaveInt(stream, nItemGrade);
        XDR.Translator.Serializer.SaveLong(stream, llSaleGameMoney);
        XDR.Translator.Serializer.SaveLong(stream, llSaleCashMoney);
        // The 2D and 3D image names go out back to back, and LoadString reads them in the same
        // order.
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
        // strSetItemId sits between the coupon bytes and nMaterialType, so moving it here would
        // misalign every later read.
        XDR.Translator.Serializer.SaveString(stream, strSetItemId, "utf-8");
        XDR.Translator.Serializer.SaveInt(stream, nMaterialType);
        XDR.Translator.Serializer.SaveBoolean(stream, bRefund);
        XDR.Translator.Serializer.SaveInt(stream, nSpecialValue);
        XDR.Translator.Serializer.SaveSByte(stream, nAquariumDefaultSlotCnt);
        XDR.Translator.Serializer.SaveSByte(stream, nAquariumMaxSlotCnt);
        // nAquariumWide is the last field written; with the flag on, the stream ends here with no
        // identifier at the front.
        XDR.Translator.Serializer.SaveSByte(stream, nAquariumWide);
    }

    /// <summary>
    /// Fills this instance in place from the stream's current position, so the caller must set the
    /// sub-message flag to match how the data was saved.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nGetID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // Four bytes have already been consumed when this throws, but no field has been
            // touched yet.
            if (nGetID != nMsgID)
            {
                throw new XDR.XDRException("_FISHING_MAST_ITEM_Mast_SaveData.Load() - Invalid message identifier");
            }
        }

        // Fields are assigned one at a time, so if a later read fails, the fields before it hold
        // new values and the rest keep their old ones.
        bNew = XDR.Translator.Serializer.LoadBoolean(stream);
        bEquipItem = XDR.Translator.Serializer.LoadBoolean(stream);
        nItemGrade = XDR.Translator.Serializer.LoadInt(stream);
        llSaleGameMoney = XDR.Translator.Serializer.LoadLong(stream);
        llSaleCashMoney = XDR.Translator.Serializer.LoadLong(stream);
        // Read with the same "utf-8" name Save used, in the same 2D-then-3D order.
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
        // The three signed-byte aquarium values close the record and come back within -128 to 127.
        nAquariumDefaultSlotCnt = XDR.Translator.Serializer.LoadSByte(stream);
        nAquariumMaxSlotCnt = XDR.Translator.Serializer.LoadSByte(stream);
        nAquariumWide = XDR.Translator.Serializer.LoadSByte(stream);
    }

    /// <summary>
    /// Changing this after Save but before Load on the same bytes makes Load misread the first 4
    /// bytes either as the identifier or as data.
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

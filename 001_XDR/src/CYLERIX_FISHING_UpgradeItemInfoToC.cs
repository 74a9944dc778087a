/*
 * Holds a flat record of an int, a UTF-8 string, an int, two longs and two more ints, and writes
 * it to or reads it from a binary stream. There is no list or nested message. The length is the
 * sum of Serializer's per-field lengths, plus the ID when the sub-message flag is clear.
 * GetLength, Save and Load walk the fields in the same order, and each of them skips the leading
 * ID when the flag is set.
 */
using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_UpgradeItemInfoToC : IMessage
{
    public const int nMsgID = 83824010;

    private bool bSubMessageFlag;

    public int nResult;

    public string strResult;

    public int nType;

    public long llChargeGameMoney;

    public long llChargeCashMoney;

    public int nCurSlotCnt;

    public int nAddSlotCnt;

    public CYLERIX_FISHING_UpgradeItemInfoToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 83824010;
    }

    public override string GetName()
    {
        return "CYLERIX_FISHING_UpgradeItemInfoToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            // The ID is counted only when Save will actually write it, mirroring the same flag
            // check there.
            num += Serializer.GetIntLength(83824010);
        }
        num += Serializer.GetIntLength(this.nResult);
        num += Serializer.GetStringLength(this.strResult, "utf-8");
        num += Serializer.GetIntLength(this.nType);
        num += Serializer.GetLongLength(this.llChargeGameMoney);
        num += Serializer.GetLongLength(this.llChargeCashMoney);
        num += Serializer.GetIntLength(this.nCurSlotCnt);
        // The last field's length is folded into the return. The total must stay equal to what
        // Save writes.
        return num + Serializer.GetIntLength(this.nAddSlotCnt);
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            // Written directly with BinaryWriter in network byte order, unlike the fields below,
            // which go through Serializer.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(83824010));
        }
        Serializer.SaveInt(stream, this.nResult);
        Serializer.SaveString(stream, this.strResult, "utf-8");
        Serializer.SaveInt(stream, this.nType);
        Serializer.SaveLong(stream, this.llChargeGameMoney);
        Serializer.SaveLong(stream, this.llChargeCashMoney);
        Serializer.SaveInt(stream, this.nCurSlotCnt);
        Serializer.SaveInt(stream, this.nAddSlotCnt);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws XDRException before any field is read, leaving this object
            // unchanged.
            if (num != 83824010)
            {
                throw new XDRException("CYLERIX_FISHING_UpgradeItemInfoToC.Load() - Invalid message identifier");
            }
        }
        this.nResult = Serializer.LoadInt(stream);
        this.strResult = Serializer.LoadString(stream, "utf-8");
        this.nType = Serializer.LoadInt(stream);
        this.llChargeGameMoney = Serializer.LoadLong(stream);
        this.llChargeCashMoney = Serializer.LoadLong(stream);
        this.nCurSlotCnt = Serializer.LoadInt(stream);
        // The read order must stay nCurSlotCnt then nAddSlotCnt, as Save writes them. Swapping the
        // order on one side only would silently exchange the two values.
        this.nAddSlotCnt = Serializer.LoadInt(stream);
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

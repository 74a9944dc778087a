/*
 * Carries an int, a UTF-8 string, a counted list of RandMachineResultInfo records, five longs and
 * a final int, and converts them to and from bytes. The wire order differs from the declaration
 * order: the list is sent right after strResult and before llGameMoney. Save, Load and GetLength
 * all follow that sequence rather than the field layout. GetLength must match Save exactly, and
 * the sub-message flag removes the leading ID from all three.
 */
using System;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_Move_RandMachineToC : IMessage
{
    public const int nMsgID = 89126250;

    private bool bSubMessageFlag;

    public int nResult;

    public string strResult;

    public long llGameMoney;

    public long llCashMoney;

    public long llTenTimeGameMoney;

    public long llTenTimeCashMoney;

    public long llCouponItemId;

    public int nCouponCnt;

    /// <summary>
    /// Declared last but serialized third, directly after strResult. Moving it in Save without
    /// doing the same in Load and GetLength would misalign every field after it.
    /// </summary>
    public List<RandMachineResultInfo> vecInfo = new List<RandMachineResultInfo>();

    public CYLERIX_FISHING_Move_RandMachineToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 89126250;
    }

    public override string GetName()
    {
        return "CYLERIX_FISHING_Move_RandMachineToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(89126250);
        }
        num += Serializer.GetIntLength(this.nResult);
        num += Serializer.GetStringLength(this.strResult, "utf-8");
        // The 4 is the list count that Save writes with BinaryWriter.Write(int).
        num += 4;
        foreach (IMessage current in this.vecInfo)
        {
            num += Serializer.GetMessageLength(current);
        }
        num += Serializer.GetLongLength(this.llGameMoney);
        num += Serializer.GetLongLength(this.llCashMoney);
        num += Serializer.GetLongLength(this.llTenTimeGameMoney);
        num += Serializer.GetLongLength(this.llTenTimeCashMoney);
        num += Serializer.GetLongLength(this.llCouponItemId);
        // The final int's length is added in the return. For example, with the ID included and an
        // empty list, the sum is the ID, nResult, strResult, 4 for the count, the five longs and
        // this int.
        return num + Serializer.GetIntLength(this.nCouponCnt);
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(89126250));
        }
        Serializer.SaveInt(stream, this.nResult);
        Serializer.SaveString(stream, this.strResult, "utf-8");
        // The count is converted to network byte order here, and Load converts it back before
        // looping.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.vecInfo.Count));
        foreach (IMessage current in this.vecInfo)
        {
            Serializer.SaveMessage(stream, current);
        }
        Serializer.SaveLong(stream, this.llGameMoney);
        Serializer.SaveLong(stream, this.llCashMoney);
        Serializer.SaveLong(stream, this.llTenTimeGameMoney);
        Serializer.SaveLong(stream, this.llTenTimeCashMoney);
        Serializer.SaveLong(stream, this.llCouponItemId);
        Serializer.SaveInt(stream, this.nCouponCnt);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 89126250)
            {
                throw new XDRException("CYLERIX_FISHING_Move_RandMachineToC.Load() - Invalid message identifier");
            }
        }
        this.nResult = Serializer.LoadInt(stream);
        this.strResult = Serializer.LoadString(stream, "utf-8");
        this.vecInfo.Clear();
        // A count of zero or less skips the loop and leaves vecInfo empty, so the longs are read
        // straight after the count.
        int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < num2; i++)
        {
            RandMachineResultInfo randMachineResultInfo = new RandMachineResultInfo();
            Serializer.LoadMessage(stream, randMachineResultInfo);
            this.vecInfo.Add(randMachineResultInfo);
        }
        // These reads come after the list. If the list entries take a different number of bytes
        // than were written, every value below is read from the wrong place.
        this.llGameMoney = Serializer.LoadLong(stream);
        this.llCashMoney = Serializer.LoadLong(stream);
        this.llTenTimeGameMoney = Serializer.LoadLong(stream);
        this.llTenTimeCashMoney = Serializer.LoadLong(stream);
        this.llCouponItemId = Serializer.LoadLong(stream);
        this.nCouponCnt = Serializer.LoadInt(stream);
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

/*
 * Holds one flat record of eleven values with no collections: nine ints and two floats, among them
 * item type, grade, price, nPer and a set of added amounts. Save writes and Load reads them in
 * declaration order, and GetLength adds their sizes, with the message ID in front unless the
 * sub-message flag is set. With no counts or tags in the data, the position of each value in the
 * stream is its only identity.
 */
using System;
using System.Net;
using System.IO;

using XDR;
using XDR.Translator;

public sealed class _FISHING_EnhanchingMastInfo : IMessage
{
    public const int nMsgID = 194927402;
    /// <summary>
    /// When true, the ID is left out of the size, the write and the check; both sides must agree on
    /// it or every field is read four bytes off.
    /// </summary>
    private bool bSubMessageFlag;
    public int nItemType;
    public int nGrade;
    public int nPrice;
    public int nPer;
    /// <summary>
    /// A float despite its prefix, so it takes the float length, save and load calls; handling it
    /// as an int in any one method misreads every field after it.
    /// </summary>
    public float nAddPercentAttack;
    public int nAddValueMissCount;
    public float nAddPercentCritical;
    public int nAddValueCriticalChance;
    public int nAddValueHP;
    public int nAddValuefortune;
    public int nAddValueEXP;

    public _FISHING_EnhanchingMastInfo()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_FISHING_EnhanchingMastInfo";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(nItemType);
        nLength += Serializer.GetIntLength(nGrade);
        nLength += Serializer.GetIntLength(nPrice);
        nLength += Serializer.GetIntLength(nPer);
        // Both float fields use the float variant here, matching what Save writes for them.
        nLength += Serializer.GetFloatLength(nAddPercentAttack);
        nLength += Serializer.GetIntLength(nAddValueMissCount);
        nLength += Serializer.GetFloatLength(nAddPercentCritical);
        nLength += Serializer.GetIntLength(nAddValueCriticalChance);
        nLength += Serializer.GetIntLength(nAddValueHP);
        nLength += Serializer.GetIntLength(nAddValuefortune);
        nLength += Serializer.GetIntLength(nAddValueEXP);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, nItemType);
        Serializer.SaveInt(stream, nGrade);
        Serializer.SaveInt(stream, nPrice);
        Serializer.SaveInt(stream, nPer);
        // The float and int calls interleave exactly as in Load; moving one changes the byte
        // position of every field after it.
        Serializer.SaveFloat(stream, nAddPercentAttack);
        Serializer.SaveInt(stream, nAddValueMissCount);
        Serializer.SaveFloat(stream, nAddPercentCritical);
        Serializer.SaveInt(stream, nAddValueCriticalChance);
        Serializer.SaveInt(stream, nAddValueHP);
        Serializer.SaveInt(stream, nAddValuefortune);
        Serializer.SaveInt(stream, nAddValueEXP);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // A mismatched ID throws before any field is assigned, leaving the old values in
            // place.
            Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("_FISHING_EnhanchingMastInfo.Load() - Invalid message identifier");
            }
        }
        // Fields are assigned one at a time, so if a read throws part-way the earlier fields
        // already hold new values and the later ones old values.
        nItemType = Serializer.LoadInt(stream);
        nGrade = Serializer.LoadInt(stream);
        nPrice = Serializer.LoadInt(stream);
        nPer = Serializer.LoadInt(stream);
        nAddPercentAttack = Serializer.LoadFloat(stream);
        nAddValueMissCount = Serializer.LoadInt(stream);
        nAddPercentCritical = Serializer.LoadFloat(stream);
        nAddValueCriticalChance = Serializer.LoadInt(stream);
        nAddValueHP = Serializer.LoadInt(stream);
        nAddValuefortune = Serializer.LoadInt(stream);
        nAddValueEXP = Serializer.LoadInt(stream);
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

/*
 * Converts one fish record to and from a binary stream. The record holds an integer id, a name,
 * three float sizes, integer ratio and location fields, start and end date strings, seven
 * per-weekday integers, and four more integers that follow them. _FISHMAST_TABLE keeps these
 * records in a list and serializes each one through Serializer.SaveMessage and LoadMessage.
 * GetLength, Save and Load all list the twenty-two fields in one shared order, and that order is
 * the wire format.
 */
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class _FISHMAST_DATA: IMessage
{
    public const int nMsgID = 47704874;

    /// <summary>
    /// When true, the fields go on the stream with no identifier header, so the reader must use the
    /// same setting.
    /// </summary>
    private bool bSubMessageFlag = false;
    public int nId;
    public string strName;
    /// <summary>
    /// The three size floats are serialized independently, and this class never compares them with
    /// each other.
    /// </summary>
    public float fMinSize;
    public float fBigMinSize;
    public float fBigMaxSize;
    public int nRareRatio;
    public int nChanceRatio;
    public int nRegion;
    public int nFishery;
    /// <summary>
    /// Carried as plain UTF-8 strings; this class does not parse or check them as dates.
    /// </summary>
    public string strStartDate;
    public string strEndDate;
    public int nMonday;
    public int nTuesday;
    public int nWednesday;
    /// <summary>
    /// Sits between nWednesday and nFriday in stream order. Renaming it leaves the wire format
    /// unchanged, but moving it does not.
    /// </summary>
    public int nTuresday;
    public int nFriday;
    public int nSaturday;
    public int nSunday;
    public int nDayChance;
    public int nStartTime;
    public int nEndTime;
    public int TimeChance;

    public _FISHMAST_DATA()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_FISHMAST_DATA";
    }

    public override int GetLength()
    {
        int n = 0;
        if(false == bSubMessageFlag)
            n += Serializer.GetIntLength(nMsgID);
        // Each term mirrors one Save call below, in the same order, so the total equals what Save
        // produces for the current values. The string terms vary with each string's encoded
        // length.
        n += Serializer.GetIntLength(nId);
        n += Serializer.GetStringLength(strName, "utf-8");
        n += Serializer.GetFloatLength(fMinSize);
        n += Serializer.GetFloatLength(fBigMinSize);
        n += Serializer.GetFloatLength(fBigMaxSize);
        n += Serializer.GetIntLength(nRareRatio);
        n += Serializer.GetIntLength(nChanceRatio);
        n += Serializer.GetIntLength(nRegion);
        n += Serializer.GetIntLength(nFishery);
        n += Serializer.GetStringLength(strStartDate, "utf-8");
        n += Serializer.GetStringLength(strEndDate, "utf-8");
        n += Serializer.GetIntLength(nMonday);
        n += Serializer.GetIntLength(nTuesday);
        n += Serializer.GetIntLength(nWednesday);
        n += Serializer.GetIntLength(nTuresday);
        n += Serializer.GetIntLength(nFriday);
        n += Serializer.GetIntLength(nSaturday);
        n += Serializer.GetIntLength(nSunday);
        n += Serializer.GetIntLength(nDayChance);
        n += Serializer.GetIntLength(nStartTime);
        n += Serializer.GetIntLength(nEndTime);
        n += Serializer.GetIntLength(TimeChance);
        return n;
    }

    public override void Save(BinaryWriter stream)
    {
        // The identifier leads the payload only when the record is standalone.
        if(false == bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, nId);
        Serializer.SaveString(stream, strName, "utf-8");
        Serializer.SaveFloat(stream, fMinSize);
        Serializer.SaveFloat(stream, fBigMinSize);
        Serializer.SaveFloat(stream, fBigMaxSize);
        Serializer.SaveInt(stream, nRareRatio);
        Serializer.SaveInt(stream, nChanceRatio);
        Serializer.SaveInt(stream, nRegion);
        Serializer.SaveInt(stream, nFishery);
        Serializer.SaveString(stream, strStartDate, "utf-8");
        Serializer.SaveString(stream, strEndDate, "utf-8");
        // The weekday values are written Monday through Sunday, followed by the day and time
        // integers, and Load depends on this exact sequence.
        Serializer.SaveInt(stream, nMonday);
        Serializer.SaveInt(stream, nTuesday);
        Serializer.SaveInt(stream, nWednesday);
        Serializer.SaveInt(stream, nTuresday);
        Serializer.SaveInt(stream, nFriday);
        Serializer.SaveInt(stream, nSaturday);
        Serializer.SaveInt(stream, nSunday);
        Serializer.SaveInt(stream, nDayChance);
        Serializer.SaveInt(stream, nStartTime);
        Serializer.SaveInt(stream, nEndTime);
        Serializer.SaveInt(stream, TimeChance);
    }

    public override void Load(BinaryReader stream)
    {
        if(false == bSubMessageFlag)
        {
            // A wrong identifier stops Load with XDRException before nId is read.
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(msgID != nMsgID)
            {
                throw (new XDR.XDRException("_FISHMAST_DATA.Load() - Invalid message identifier"));
            }
        }
        nId = Serializer.LoadInt(stream);
        strName = Serializer.LoadString(stream, "utf-8");
        fMinSize = Serializer.LoadFloat(stream);
        fBigMinSize = Serializer.LoadFloat(stream);
        fBigMaxSize = Serializer.LoadFloat(stream);
        nRareRatio = Serializer.LoadInt(stream);
        nChanceRatio = Serializer.LoadInt(stream);
        nRegion = Serializer.LoadInt(stream);
        nFishery = Serializer.LoadInt(stream);
        strStartDate = Serializer.LoadString(stream, "utf-8");
        strEndDate = Serializer.LoadString(stream, "utf-8");
        // Mirrors the weekday block in Save. A field read out of place silently receives its
        // neighbour's value.
        nMonday = Serializer.LoadInt(stream);
        nTuesday = Serializer.LoadInt(stream);
        nWednesday = Serializer.LoadInt(stream);
        nTuresday = Serializer.LoadInt(stream);
        nFriday = Serializer.LoadInt(stream);
        nSaturday = Serializer.LoadInt(stream);
        nSunday = Serializer.LoadInt(stream);
        nDayChance = Serializer.LoadInt(stream);
        nStartTime = Serializer.LoadInt(stream);
        nEndTime = Serializer.LoadInt(stream);
        TimeChance = Serializer.LoadInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

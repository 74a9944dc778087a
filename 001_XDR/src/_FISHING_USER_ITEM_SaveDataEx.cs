/*
 * Holds a lock flag and a string-to-string map of extra values. Save writes them as the flag, then
 * an int entry count passed through HostToNetworkOrder, then each key followed by its value. Load
 * rebuilds the map from that layout after an identifier check, which runs only when the
 * sub-message flag is false.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class _FISHING_USER_ITEM_SaveDataEx: IMessage
{
    public const int nMsgID = 201524986;

    private bool bSubMessageFlag = false;
    public bool bLock;
    public Dictionary<string, string> mapExtra = new Dictionary<string, string>();

    public _FISHING_USER_ITEM_SaveDataEx()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_FISHING_USER_ITEM_SaveDataEx";
    }

    public override int GetLength()
    {
        int n = 0;
        if(false == bSubMessageFlag)
            n += Serializer.GetIntLength(nMsgID);
        n += Serializer.GetBooleanLength(bLock);
        // Four bytes for the count prefix that Save writes with BinaryWriter.Write(int). An empty
        // map still costs these four bytes.
        n += 4; //mapExtra size
        foreach(KeyValuePair<string, string> e in mapExtra)
        {
            n += Serializer.GetStringLength(e.Key, "utf-8");
            n += Serializer.GetStringLength(e.Value, "utf-8");
        }
        return n;
    }

    public override void Save(BinaryWriter stream)
    {
        if(false == bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveBoolean(stream, bLock);
        stream.Write(IPAddress.HostToNetworkOrder(mapExtra.Count));
        // Each pair is written key first, then value, which is the order Load reads them back. The
        // count written above comes from the same map, so it matches the number of pairs this loop
        // writes.
        foreach(KeyValuePair<string, string> e in mapExtra)
        {
            Serializer.SaveString(stream, e.Key, "utf-8");
            Serializer.SaveString(stream, e.Value, "utf-8");
        }
    }

    public override void Load(BinaryReader stream)
    {
        if(false == bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(msgID != nMsgID)
            {
                throw (new XDR.XDRException("_FISHING_USER_ITEM_SaveDataEx.Load() - Invalid message identifier"));
            }
        }
        bLock = Serializer.LoadBoolean(stream);
        // Clearing first means Load replaces the earlier contents instead of merging into them.
        mapExtra.Clear();
        int countOfmapExtra = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A count of zero or less leaves the map empty, because the loop body never runs.
        for(int i=0 ; i<countOfmapExtra ; i++)
        {
            string tempKey;
            string tempValue;
            tempKey = Serializer.LoadString(stream, "utf-8");
            tempValue = Serializer.LoadString(stream, "utf-8");
            // Dictionary.Add throws ArgumentException if the stream repeats a key, and the map is
            // left holding only the pairs read so far.
            mapExtra.Add(tempKey, tempValue);
        }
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

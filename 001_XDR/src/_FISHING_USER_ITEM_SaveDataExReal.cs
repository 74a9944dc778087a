/*
 * Converts a lock flag and a string map of extra values to and from a binary stream. The stream
 * holds the flag, an int entry count passed through HostToNetworkOrder, then alternating UTF-8
 * keys and values. Its identifier differs from the other lock-and-extras message in this document,
 * so Load rejects that message's data whenever the header is present.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class _FISHING_USER_ITEM_SaveDataExReal: IMessage
{
    public const int nMsgID = 19238378;

    private bool bSubMessageFlag = false;
    public bool bLock;
    public Dictionary<string, string> mapExtra = new Dictionary<string, string>();

    public _FISHING_USER_ITEM_SaveDataExReal()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_FISHING_USER_ITEM_SaveDataExReal";
    }

    public override int GetLength()
    {
        int n = 0;
        if(false == bSubMessageFlag)
            n += Serializer.GetIntLength(nMsgID);
        n += Serializer.GetBooleanLength(bLock);
        // These fixed four bytes stand for the entry count, which Save writes as a raw int rather
        // than through Serializer.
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
        // On a little-endian host, three entries are written as the bytes 00 00 00 03, and
        // NetworkToHostOrder in Load turns them back into 3.
        stream.Write(IPAddress.HostToNetworkOrder(mapExtra.Count));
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
                throw (new XDR.XDRException("_FISHING_USER_ITEM_SaveDataExReal.Load() - Invalid message identifier"));
            }
        }
        bLock = Serializer.LoadBoolean(stream);
        // Existing entries are dropped first, so after Load the map holds exactly the pairs in the
        // stream.
        mapExtra.Clear();
        int countOfmapExtra = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i=0 ; i<countOfmapExtra ; i++)
        {
            string tempKey;
            string tempValue;
            tempKey = Serializer.LoadString(stream, "utf-8");
            tempValue = Serializer.LoadString(stream, "utf-8");
            // If a key appears twice in the stream, Add throws ArgumentException partway through,
            // and the earlier pairs are already in the map.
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

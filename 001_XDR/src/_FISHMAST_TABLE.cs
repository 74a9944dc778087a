/*
 * Converts an ordered list of fish records to and from a binary stream. The stream holds an int
 * element count passed through HostToNetworkOrder, then each record in list order, each written or
 * read by Serializer's message routines. Load replaces the list with newly created records read
 * from the stream.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class _FISHMAST_TABLE: IMessage
{
    public const int nMsgID = 114638394;

    /// <summary>
    /// List order is stream order: Save walks the list from first to last, and Load appends each
    /// record with AddLast.
    /// </summary>
    public LinkedList<_FISHMAST_DATA> lstFishMast = new LinkedList<_FISHMAST_DATA>();

    private bool bSubMessageFlag = false;

    public _FISHMAST_TABLE()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_FISHMAST_TABLE";
    }

    public override int GetLength()
    {
        int n = 0;
        if(false == bSubMessageFlag)
            n += Serializer.GetIntLength(nMsgID);
        // Covers the count prefix only; each element's own size comes from GetMessageLength.
        n += 4; //lstFishMast size
        foreach(IMessage e in lstFishMast)
        {
            n += Serializer.GetMessageLength(e);
        }
        return n;
    }

    public override void Save(BinaryWriter stream)
    {
        if(false == bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        stream.Write(IPAddress.HostToNetworkOrder(lstFishMast.Count));
        foreach(IMessage e in lstFishMast)
        {
            Serializer.SaveMessage(stream, e);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if(false == bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(msgID != nMsgID)
            {
                throw (new XDR.XDRException("_FISHMAST_TABLE.Load() - Invalid message identifier"));
            }
        }
        // Old records are discarded first, so repeated loads do not pile up.
        lstFishMast.Clear();
        int countOflstFishMast = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i=0 ; i<countOflstFishMast ; i++)
        {
            // A new instance for each element keeps the loaded records separate from each other
            // and from any records the list held before.
            _FISHMAST_DATA tempElement = new _FISHMAST_DATA();
            Serializer.LoadMessage(stream, tempElement);
            lstFishMast.AddLast(tempElement);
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

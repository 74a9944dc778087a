/*
 * Serializes and parses a message holding an int, a UTF-8 string, a counted list of
 * FishingMajorityKingInfo records, one more standalone FishingMajorityKingInfo, and a trailing
 * UTF-8 string. Save and Load fix the wire order, not the order of the field declarations:
 * strMessage is declared before the list but is written last. GetLength must add exactly the parts
 * Save writes. The sub-message flag removes the leading ID from all three methods together.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_FishingMajorityKingInfoToC : IMessage
{
    public const int nMsgID = 72088138;

    private bool bSubMessageFlag;

    public int nResult;

    public string strResult;

    public string strMessage;

    /// <summary>
    /// Each entry is a separately encoded message. Load rebuilds the list from fresh instances
    /// rather than reusing old ones.
    /// </summary>
    public List<FishingMajorityKingInfo> vecInfo = new List<FishingMajorityKingInfo>();

    /// <summary>
    /// Load does not replace this object. It overwrites its contents in place, so any other holder
    /// of the same reference sees the new values.
    /// </summary>
    public FishingMajorityKingInfo myInfo = new FishingMajorityKingInfo();

    public CYLERIX_FISHING_FishingMajorityKingInfoToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 72088138;
    }

    public override string GetName()
    {
        return "CYLERIX_FISHING_FishingMajorityKingInfoToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(72088138);
        }
        num += Serializer.GetIntLength(this.nResult);
        num += Serializer.GetStringLength(this.strResult, "utf-8");
        // Counts the 4-byte list length that Save writes directly with BinaryWriter.
        num += 4;
        foreach (IMessage current in this.vecInfo)
        {
            num += Serializer.GetMessageLength(current);
        }
        num += Serializer.GetMessageLength(this.myInfo);
        num += Serializer.GetStringLength(this.strMessage, "utf-8");
        return num;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(72088138));
        }
        Serializer.SaveInt(stream, this.nResult);
        Serializer.SaveString(stream, this.strResult, "utf-8");
        // The count is sent big-endian through HostToNetworkOrder, and Load reads it back with
        // NetworkToHostOrder. For example, on a little-endian host a list of 3 entries is written
        // as the bytes 00 00 00 03.
        stream.Write(IPAddress.HostToNetworkOrder(this.vecInfo.Count));
        foreach (IMessage current in this.vecInfo)
        {
            Serializer.SaveMessage(stream, current);
        }
        Serializer.SaveMessage(stream, this.myInfo);
        Serializer.SaveString(stream, this.strMessage, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 72088138)
            {
                throw new XDRException("CYLERIX_FISHING_FishingMajorityKingInfoToC.Load() - Invalid message identifier");
            }
        }
        this.nResult = Serializer.LoadInt(stream);
        this.strResult = Serializer.LoadString(stream, "utf-8");
        this.vecInfo.Clear();
        int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < num2; i++)
        {
            FishingMajorityKingInfo fishingMajorityKingInfo = new FishingMajorityKingInfo();
            Serializer.LoadMessage(stream, fishingMajorityKingInfo);
            this.vecInfo.Add(fishingMajorityKingInfo);
        }
        // Read after the list, matching the position Save gives it, into the existing myInfo
        // instance.
        Serializer.LoadMessage(stream, this.myInfo);
        this.strMessage = Serializer.LoadString(stream, "utf-8");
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

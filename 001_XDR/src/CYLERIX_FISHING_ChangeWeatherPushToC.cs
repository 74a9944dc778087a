/*
 * Carries a result code, a result text and a weather value, converting them to and from a binary
 * stream. GetLength, Save and Load all go through nResult, strResult and nWeather in that order,
 * after an optional identifier written in network byte order. Load rejects a stream whose
 * identifier differs by throwing XDRException.
 */
using System;
using System.Net;
using System.IO;
using XDR.Translator;
using XDR;



public sealed class CYLERIX_FISHING_ChangeWeatherPushToC
    : XDR.IMessage
{
    public const int nMsgID = 0x0E916A2A;

    private Boolean bSubMessageFlag;
    
    public Int32 nResult;
    public String strResult;
    /// <summary>
    /// This field is written last, so it follows the variable-length string on the wire.
    /// </summary>
    public Int32 nWeather;

    public CYLERIX_FISHING_ChangeWeatherPushToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID() { return nMsgID; }

    public override String GetName()
    {
        return "CYLERIX_FISHING_ChangeWeatherPushToC";
    }

    public override Int32 GetLength()
    {
        Int32 bufferLength = 0;
        if (!this.bSubMessageFlag)
            bufferLength += Serializer.GetIntLength(nMsgID);
        bufferLength += Serializer.GetIntLength(this.nResult);
        bufferLength += Serializer.GetStringLength(this.strResult, "utf-8");
        // Because nWeather is counted after the string, adding a field means matching its position
        // in Save and Load as well.
        bufferLength += Serializer.GetIntLength(this.nWeather);

        return bufferLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, this.nResult);
        Serializer.SaveString(stream, this.strResult, "utf-8");
        Serializer.SaveInt(stream, this.nWeather);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // With the sub-message flag clear, the first four bytes are taken as the identifier
            // and converted back from network order before the comparison.
            Int32 nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTemp != nMsgID)
            {
                throw new XDRException("CYLERIX_FISHING_ChangeWeatherPushToC.Load() - Invalid message identifier");
            }
        }
        this.nResult = Serializer.LoadInt(stream);
        this.strResult = Serializer.LoadString(stream, "utf-8");
        // This field must be read after strResult, because the string's length decides where the
        // integer begins.
        this.nWeather = Serializer.LoadInt(stream);
    }

    public override void SetSubMessageFlag(Boolean bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override Boolean GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

}

/*
 * Serializes a message of a result code, a UTF-8 result text and an int, and reads it back. Unless
 * the sub-message flag is set, the message identifier is counted, written first and checked on
 * load; GetLength must keep summing exactly what Save writes.
 */
using XDR;
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class CYLERIX_FISHING_SubQuestGiveupToC : IMessage
{
	public const int nMsgID = 48801578;

	private bool bSubMessageFlag;

	public int nResult;
	public String strResult;
	public int nSubQuestGroupId;

	public CYLERIX_FISHING_SubQuestGiveupToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "CYLERIX_FISHING_SubQuestGiveupToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		// Counted only when Save also writes it, so the length stays equal to the bytes produced.
		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(nResult);
		nLength += Serializer.GetStringLength(strResult, "utf-8");
		nLength += Serializer.GetIntLength(nSubQuestGroupId);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, nResult);
		Serializer.SaveString(stream, strResult, "utf-8");
		Serializer.SaveInt(stream, nSubQuestGroupId);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			// A mismatch throws before any field is assigned, leaving the message unchanged.
			if (nMessageId != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_SubQuestGiveupToC.Load() - Invalid message identifier");
			}
		}

		// Fields are read in Save's order; nSubQuestGroupId comes last.
		nResult = Serializer.LoadInt(stream);
		strResult = Serializer.LoadString(stream, "utf-8");
		nSubQuestGroupId = Serializer.LoadInt(stream);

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

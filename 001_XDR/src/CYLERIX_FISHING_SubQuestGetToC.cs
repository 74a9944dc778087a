/*
 * Writes and reads a message of a result code, a UTF-8 result text and an int, preceded by the
 * message identifier unless the sub-message flag is set. GetLength mirrors Save, and Load reads
 * the fields back in Save's order after checking the identifier.
 */
using XDR;
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class CYLERIX_FISHING_SubQuestGetToC : IMessage
{
	public const int nMsgID = 248656426;

	private bool bSubMessageFlag;

	public int nResult;
	public String strResult;
	public int nSubQuestId;

	public CYLERIX_FISHING_SubQuestGetToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "CYLERIX_FISHING_SubQuestGetToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(nResult);
		nLength += Serializer.GetStringLength(strResult, "utf-8");
		nLength += Serializer.GetIntLength(nSubQuestId);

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
		Serializer.SaveInt(stream, nSubQuestId);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// Read and compared before any field is set, so a wrong identifier throws and leaves
			// the fields as they were.
			int nMessageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMessageId != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_SubQuestGetToC.Load() - Invalid message identifier");
			}
		}

		// Order must match Save: result code, then text, then nSubQuestId.
		nResult = Serializer.LoadInt(stream);
		strResult = Serializer.LoadString(stream, "utf-8");
		nSubQuestId = Serializer.LoadInt(stream);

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

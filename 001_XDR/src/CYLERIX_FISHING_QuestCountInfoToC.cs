/*
 * Writes and reads a message of two UTF-8 strings and one int, preceded by the message identifier
 * unless the sub-message flag is set. GetLength adds the same pieces Save writes, and Load reads
 * them back in the same order, throwing if the identifier does not match.
 */
using XDR;
using System;
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class CYLERIX_FISHING_QuestCountInfoToC : IMessage
{
	public const int nMsgID = 109827946;

	/// <summary>
	/// When true, the identifier is neither counted, written nor checked; it starts false.
	/// </summary>
	private bool bSubMessageFlag;

	public String strCurOneDayQuestCount;
	public String strNextLVOneDayQuestCount;
	public int nMaxSubQuestCount;

	public CYLERIX_FISHING_QuestCountInfoToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "CYLERIX_FISHING_QuestCountInfoToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		// The identifier is counted only when it is also written, keeping GetLength equal to what
		// Save produces.
		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetStringLength(strCurOneDayQuestCount, "utf-8");
		nLength += Serializer.GetStringLength(strNextLVOneDayQuestCount, "utf-8");
		nLength += Serializer.GetIntLength(nMaxSubQuestCount);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveString(stream, strCurOneDayQuestCount, "utf-8");
		Serializer.SaveString(stream, strNextLVOneDayQuestCount, "utf-8");
		Serializer.SaveInt(stream, nMaxSubQuestCount);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMessageId != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_QuestCountInfoToC.Load() - Invalid message identifier");
			}
		}

		// Fields are read in Save's order: the two strings first, then the int.
		strCurOneDayQuestCount = Serializer.LoadString(stream, "utf-8");
		strNextLVOneDayQuestCount = Serializer.LoadString(stream, "utf-8");
		nMaxSubQuestCount = Serializer.LoadInt(stream);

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

/*
 * Wraps a single nested rank-info message behind its own message ID. GetLength, Save and Load each
 * hand the payload for the rankInfo field to the Serializer message helpers. They add, write or
 * check the ID only while the sub-message flag is false.
 */
using System;
using System.Net;
using System.IO;

using XDR;
using XDR.Translator;


public sealed class CYLERIX_FISHING_CompetitionResult_RankInfoToC : IMessage
{
	public const int nMsgID = 185493482;

	private bool bSubMessageFlag;
	/// <summary>
	/// Allocated up front because Load fills this existing instance in place rather than creating a
	/// new one.
	/// </summary>
	public _FISHING_CompetitionResult_RankInfo rankInfo = new _FISHING_CompetitionResult_RankInfo();

	public CYLERIX_FISHING_CompetitionResult_RankInfoToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "CYLERIX_FISHING_CompetitionResult_RankInfoToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		/* Check to update message header or not */
		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetMessageLength(this.rankInfo);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		/* Check to write message header or not */
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveMessage(stream, this.rankInfo);
	}

	public override void Load(BinaryReader stream)
	{
		/* Check message header if required */
		if (this.bSubMessageFlag == false)
		{
			// The ID is read from the stream and turned from network order to host order before
			// the comparison.
			int nRecvMsgIDtmp = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nRecvMsgIDtmp != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_CompetitionResult_RankInfoToC.Load() - Invalid message identifier");
			}
		}

		// Reads into the current rankInfo object, overwriting its fields and replacing its user
		// list.
		Serializer.LoadMessage(stream, this.rankInfo);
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

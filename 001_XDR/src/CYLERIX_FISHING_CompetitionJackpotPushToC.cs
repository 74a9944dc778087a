/*
 * Carries one 64-bit jackpot value as a self-describing message. Save writes the fixed message ID
 * and then the value, and Load reads them back in that order, rejecting a stream whose leading ID
 * differs. GetLength reports the byte count Save produces. When the per-instance sub-message flag
 * is set, all three drop the ID so the object can sit inside another message.
 */
using System;
using System.Net;
using System.IO;

using XDR;
using XDR.Translator;


public sealed class CYLERIX_FISHING_CompetitionJackpotPushToC : IMessage
{
	/// <summary>
	/// Identifier written before the payload and compared on Load, so the sender and receiver must
	/// agree on it.
	/// </summary>
	public const int nMsgID = 54719738;

	private bool bSubMessageFlag;
	public long llJackpot;

	public CYLERIX_FISHING_CompetitionJackpotPushToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "CYLERIX_FISHING_CompetitionJackpotPushToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		/* Check to update message header or not */
		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetLongLength(this.llJackpot);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		/* Check to write message header or not */
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, this.llJackpot);
	}

	public override void Load(BinaryReader stream)
	{
		/* Check message header if required */
		if (this.bSubMessageFlag == false)
		{
			int nRecvMsgIDtmp = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nRecvMsgIDtmp != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_CompetitionJackpotPushToC.Load() - Invalid message identifier");
			}
		}

		this.llJackpot = Serializer.LoadLong(stream);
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

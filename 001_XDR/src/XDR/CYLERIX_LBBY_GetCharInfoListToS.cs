/*
 * Represents a request with an empty body, so its whole encoding is the message ID in network byte
 * order. Setting the sub-message flag makes GetLength return 0 and makes Save and Load do nothing,
 * since there are no fields to carry.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// Asks for the player's characters (answered by CYLERIX_FISHING_GetCharInfoListToC).
/// </summary>
public sealed class CYLERIX_LBBY_GetCharInfoListToS : XDR.IMessage
{
	public const int nMsgID = 235940394;

	private bool bSubMessageFlag;

	public CYLERIX_LBBY_GetCharInfoListToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_GetCharInfoListToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_GetCharInfoListToS.nMsgID);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_GetCharInfoListToS.nMsgID));
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			// Reading four bytes and matching them against nMsgID is all Load does. A mismatch
			// throws XDRException, and a stream shorter than four bytes fails inside ReadInt32.
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_LBBY_GetCharInfoListToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_GetCharInfoListToS.Load() - Invalid message identifier");
			}
		}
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

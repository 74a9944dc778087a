/*
 * Reply with no fields: its whole encoding is the big-endian ID word, so GetLength returns 4. As a
 * sub-message it takes no bytes and Save writes nothing.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// Confirms that the mail was sent.
/// </summary>
public sealed class CYLERIX_LBBY_HSPSendMailToC : XDR.IMessage
{
	public const int nMsgID = 116641786;

	private bool bSubMessageFlag;

	public CYLERIX_LBBY_HSPSendMailToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_HSPSendMailToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_HSPSendMailToC.nMsgID);
		}

		// Zero when the sub-message flag is set, since the message has no fields of its own.
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_HSPSendMailToC.nMsgID));
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			// Load only checks the ID; with the flag set it reads nothing and returns.
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_LBBY_HSPSendMailToC.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_HSPSendMailToC.Load() - Invalid message identifier");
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

/*
 * Request holding one int, the mail type, written as an optional big-endian ID word and then the
 * 4-byte nMessageType. A full message is 8 bytes, or 4 as a sub-message. GetLength, Save and Load
 * share that order, so a change to one must be made to all three.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// Asks how many unread mails of the given type (_HSPMessageType) the player has.
/// </summary>
public sealed class CYLERIX_LBBY_HSPGetNewMailCountToS : XDR.IMessage
{
	public const int nMsgID = 208143466;

	private bool bSubMessageFlag;

	public int nMessageType;

	public CYLERIX_LBBY_HSPGetNewMailCountToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_HSPGetNewMailCountToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_HSPGetNewMailCountToS.nMsgID);
		}

		nLength += Serializer.GetIntLength(this.nMessageType);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_HSPGetNewMailCountToS.nMsgID));
		}

		Serializer.SaveInt(stream, this.nMessageType);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			// If the first word is another message's ID, this throws before any field is read, and
			// nMessageType keeps its old value.
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_LBBY_HSPGetNewMailCountToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_HSPGetNewMailCountToS.Load() - Invalid message identifier");
			}
		}

		this.nMessageType = Serializer.LoadInt(stream);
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

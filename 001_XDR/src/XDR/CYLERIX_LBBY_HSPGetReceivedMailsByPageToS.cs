/*
 * Paged query with three ints and a UTF-8 time stamp. They are written in the fixed order type,
 * page, count, stamp after the optional ID word. The string is the only part whose size varies: a
 * 19-byte stamp takes 4 + 19 + 1 padding = 24 bytes, giving a body of 12 + 24 = 36, plus 4 for the
 * ID.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// Asks for one page of received mails: the mail type filter (0 all, 1 friends, 2 team), the page
/// number from 1, the mails per page and the time stamp of the last mail already shown.
/// </summary>
public sealed class CYLERIX_LBBY_HSPGetReceivedMailsByPageToS : XDR.IMessage
{
	public const int nMsgID = 253578506;

	private bool bSubMessageFlag;

	public int nMessageType;
	public int nPageNo;
	public int nCount;
	/// <summary>
	/// May be null. Serializer writes a null as a zero-length string, so it loads back as an empty
	/// string, not null.
	/// </summary>
	public string strLastTimeStamp;

	public CYLERIX_LBBY_HSPGetReceivedMailsByPageToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_HSPGetReceivedMailsByPageToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_HSPGetReceivedMailsByPageToS.nMsgID);
		}

		nLength += Serializer.GetIntLength(this.nMessageType);
		nLength += Serializer.GetIntLength(this.nPageNo);
		nLength += Serializer.GetIntLength(this.nCount);
		// Counts the 4-byte length word, the UTF-8 bytes and the zero padding, matching what
		// SaveString writes.
		nLength += Serializer.GetStringLength(this.strLastTimeStamp, "utf-8");

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_HSPGetReceivedMailsByPageToS.nMsgID));
		}

		Serializer.SaveInt(stream, this.nMessageType);
		Serializer.SaveInt(stream, this.nPageNo);
		Serializer.SaveInt(stream, this.nCount);
		Serializer.SaveString(stream, this.strLastTimeStamp, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_LBBY_HSPGetReceivedMailsByPageToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_HSPGetReceivedMailsByPageToS.Load() - Invalid message identifier");
			}
		}

		this.nMessageType = Serializer.LoadInt(stream);
		this.nPageNo = Serializer.LoadInt(stream);
		this.nCount = Serializer.LoadInt(stream);
		// LoadString also consumes the padding after the text, so the stream is left at the end of
		// the message.
		this.strLastTimeStamp = Serializer.LoadString(stream, "utf-8");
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

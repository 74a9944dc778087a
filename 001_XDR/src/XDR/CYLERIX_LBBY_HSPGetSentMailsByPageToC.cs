/*
 * Reply carrying a page of sent _HSPMail entries in the same layout as the received-mail reply.
 * The layout is an optional ID word, the page number, a big-endian count, each mail as an ID-less
 * sub-message, and a trailing next-page flag. An empty page encodes as 16 bytes with the ID, 12
 * without. Load reads the pieces back in that order.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

/// <summary>
/// One page of sent mails, and whether a next page exists.
/// </summary>
public sealed class CYLERIX_LBBY_HSPGetSentMailsByPageToC : XDR.IMessage
{
	public const int nMsgID = 181872810;

	private bool bSubMessageFlag;

	public int nPageNo;
	/// <summary>
	/// Initialised at construction so Save and GetLength can iterate it without a null check; Load
	/// reuses the same list.
	/// </summary>
	public List<_HSPMail> vecMail = new List<_HSPMail>();
	public bool isNextPage;

	public CYLERIX_LBBY_HSPGetSentMailsByPageToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_HSPGetSentMailsByPageToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_HSPGetSentMailsByPageToC.nMsgID);
		}

		nLength += Serializer.GetIntLength(this.nPageNo);
		// Stands for the raw count word that Save writes with stream.Write.
		nLength += sizeof(int);
		foreach (_HSPMail val in this.vecMail)
		{
			nLength += Serializer.GetMessageLength(val);
		}
		nLength += Serializer.GetBooleanLength(this.isNextPage);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_HSPGetSentMailsByPageToC.nMsgID));
		}

		Serializer.SaveInt(stream, this.nPageNo);
		// Written as a plain big-endian int; Load reads it back with the same byte swap.
		stream.Write(IPAddress.HostToNetworkOrder(this.vecMail.Count));
		foreach (_HSPMail val in this.vecMail)
		{
			Serializer.SaveMessage(stream, val);
		}
		Serializer.SaveBoolean(stream, this.isNextPage);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_LBBY_HSPGetSentMailsByPageToC.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_HSPGetSentMailsByPageToC.Load() - Invalid message identifier");
			}
		}

		this.nPageNo = Serializer.LoadInt(stream);
		// Load replaces earlier contents rather than appending to them.
		this.vecMail.Clear();
		int vecMailCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < vecMailCount; ++i)
		{
			_HSPMail val = new _HSPMail();
			Serializer.LoadMessage(stream, val);
			// Entries are kept in the order they arrive on the wire.
			this.vecMail.Add(val);
		}
		// Read last, after every mail, so a mismatch in any entry's length moves where this word
		// is taken from.
		this.isNextPage = Serializer.LoadBoolean(stream);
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

/*
 * Request holding a receiver number, a mail type, UTF-8 text and a list of _HSPSendItemInfo
 * entries. Each format method walks them in that order: optional ID, an 8-byte long, an int, a
 * length-prefixed string, a big-endian item count, then each item as a sub-message without its own
 * ID. With no items and empty text the body is 8 + 4 + 4 + 4 = 20 bytes.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

/// <summary>
/// Sends a mail to a member, with the items given with it (a gift).
/// </summary>
public sealed class CYLERIX_LBBY_HSPSendMailToS : XDR.IMessage
{
	public const int nMsgID = 189063066;

	private bool bSubMessageFlag;

	/// <summary>
	/// Written as 8 bytes, most significant first, through SaveLong.
	/// </summary>
	public long llReceiverMemberNo;
	public int nMessageType;
	/// <summary>
	/// Null is written as a zero-length string.
	/// </summary>
	public string strMessageContent;
	public List<_HSPSendItemInfo> vecSendItem = new List<_HSPSendItemInfo>();

	public CYLERIX_LBBY_HSPSendMailToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_HSPSendMailToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_HSPSendMailToS.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.llReceiverMemberNo);
		nLength += Serializer.GetIntLength(this.nMessageType);
		nLength += Serializer.GetStringLength(this.strMessageContent, "utf-8");
		// The raw item-count word; each item's length is then taken with its own ID left out.
		nLength += sizeof(int);
		foreach (_HSPSendItemInfo val in this.vecSendItem)
		{
			nLength += Serializer.GetMessageLength(val);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_HSPSendMailToS.nMsgID));
		}

		Serializer.SaveLong(stream, this.llReceiverMemberNo);
		Serializer.SaveInt(stream, this.nMessageType);
		Serializer.SaveString(stream, this.strMessageContent, "utf-8");
		// The count must precede the items so Load can size its loop.
		stream.Write(IPAddress.HostToNetworkOrder(this.vecSendItem.Count));
		foreach (_HSPSendItemInfo val in this.vecSendItem)
		{
			Serializer.SaveMessage(stream, val);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_LBBY_HSPSendMailToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_HSPSendMailToS.Load() - Invalid message identifier");
			}
		}

		this.llReceiverMemberNo = Serializer.LoadLong(stream);
		this.nMessageType = Serializer.LoadInt(stream);
		this.strMessageContent = Serializer.LoadString(stream, "utf-8");
		this.vecSendItem.Clear();
		// Zero or a negative count leaves vecSendItem empty.
		int vecSendItemCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < vecSendItemCount; ++i)
		{
			_HSPSendItemInfo val = new _HSPSendItemInfo();
			// Each item is created fresh and filled as a sub-message, so it reads no ID word of
			// its own.
			Serializer.LoadMessage(stream, val);
			this.vecSendItem.Add(val);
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

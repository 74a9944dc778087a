/*
 * Serializes mail content: an optional ID header, the text, the opened flag, the reserved text,
 * then the attached items. The items are sent as a 4-byte big-endian count followed by key and
 * item pairs, each an Int32 key then the item message. GetLength, Save and Load walk the fields in
 * that order.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

/// <summary>
/// Content of a mail: the text, whether it was opened, the reserved text (a number there marks a
/// mail from an NPC) and the attached items by attachment slot.
/// </summary>
public sealed class _HSPMailContent : XDR.IMessage
{
	public const int nMsgID = 259040218;

	private bool bSubMessageFlag;

	public string strMessageContent;
	public bool bOpened;
	public string reserved;
	/// <summary>
	/// Keyed by int, and the keys travel with the items, so gaps in key numbers survive a round
	/// trip.
	/// </summary>
	public Dictionary<int, _HSPMailAttachItemInfo> listItem = new Dictionary<int, _HSPMailAttachItemInfo>();

	public _HSPMailContent()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_HSPMailContent";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(_HSPMailContent.nMsgID);
		}

		nLength += Serializer.GetStringLength(this.strMessageContent, "utf-8");
		nLength += Serializer.GetBooleanLength(this.bOpened);
		nLength += Serializer.GetStringLength(this.reserved, "utf-8");
		// Raw Int32 count prefix of 4 bytes, matching the direct stream.Write in Save.
		nLength += sizeof(int);
		foreach (KeyValuePair<int, _HSPMailAttachItemInfo> iter in this.listItem)
		{
			nLength += Serializer.GetIntLength(iter.Key);
			nLength += Serializer.GetMessageLength(iter.Value);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(_HSPMailContent.nMsgID));
		}

		Serializer.SaveString(stream, this.strMessageContent, "utf-8");
		Serializer.SaveBoolean(stream, this.bOpened);
		Serializer.SaveString(stream, this.reserved, "utf-8");
		stream.Write(IPAddress.HostToNetworkOrder(this.listItem.Count));
		// Dictionary enumeration order is not defined, so entries may come out in any order.
		// GetLength and Save read the same unchanged dictionary, so their totals agree.
		foreach (KeyValuePair<int, _HSPMailAttachItemInfo> iter in this.listItem)
		{
			Serializer.SaveInt(stream, iter.Key);
			Serializer.SaveMessage(stream, iter.Value);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != _HSPMailContent.nMsgID)
			{
				throw new XDR.XDRException("_HSPMailContent.Load() - Invalid message identifier");
			}
		}

		this.strMessageContent = Serializer.LoadString(stream, "utf-8");
		this.bOpened = Serializer.LoadBoolean(stream);
		this.reserved = Serializer.LoadString(stream, "utf-8");
		// Cleared before loading, so a reused instance holds only the loaded items.
		this.listItem.Clear();
		int listItemCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < listItemCount; ++i)
		{
			int key = Serializer.LoadInt(stream);
			_HSPMailAttachItemInfo val = new _HSPMailAttachItemInfo();
			Serializer.LoadMessage(stream, val);
			// Indexer assignment, so a repeated key replaces the earlier item; a count of 3 with
			// keys 1, 1, 2 leaves two entries.
			this.listItem[key] = val;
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

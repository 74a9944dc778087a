/*
 * Event message with two ints, a UTF-8 text and a linked list of _GaeaKeyValue entries. They are
 * written after the optional ID word in that order, with the list preceded by a big-endian count
 * and each entry saved as a sub-message without its ID. GetLength adds the same parts: 4 + 4 + (4
 * + text bytes + padding) + 4, plus each entry. With empty text and no entries the message is 20
 * bytes, or 16 as a sub-message.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

/// <summary>
/// An event raised by the client: two number parameters, a text parameter and named values.
/// </summary>
public sealed class XDR_GaeaEventFromClientToS : XDR.IMessage
{
	public const int nMsgID = 42027066;

	private bool bSubMessageFlag;

	public int m_nLPARAM;
	public int m_nHPARAM;
	public string m_strPARAM;
	/// <summary>
	/// A LinkedList rather than a List: Load appends with AddLast, and Save walks it from first to
	/// last.
	/// </summary>
	public LinkedList<_GaeaKeyValue> listValue = new LinkedList<_GaeaKeyValue>();

	public XDR_GaeaEventFromClientToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XDR_GaeaEventFromClientToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(XDR_GaeaEventFromClientToS.nMsgID);
		}

		nLength += Serializer.GetIntLength(this.m_nLPARAM);
		nLength += Serializer.GetIntLength(this.m_nHPARAM);
		nLength += Serializer.GetStringLength(this.m_strPARAM, "utf-8");
		// The count word that Save writes with stream.Write.
		nLength += sizeof(int);
		foreach (_GaeaKeyValue val in this.listValue)
		{
			nLength += Serializer.GetMessageLength(val);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XDR_GaeaEventFromClientToS.nMsgID));
		}

		Serializer.SaveInt(stream, this.m_nLPARAM);
		Serializer.SaveInt(stream, this.m_nHPARAM);
		Serializer.SaveString(stream, this.m_strPARAM, "utf-8");
		// LinkedList.Count is kept by the list, so no walk is needed before writing it.
		stream.Write(IPAddress.HostToNetworkOrder(this.listValue.Count));
		foreach (_GaeaKeyValue val in this.listValue)
		{
			Serializer.SaveMessage(stream, val);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != XDR_GaeaEventFromClientToS.nMsgID)
			{
				throw new XDR.XDRException("XDR_GaeaEventFromClientToS.Load() - Invalid message identifier");
			}
		}

		this.m_nLPARAM = Serializer.LoadInt(stream);
		this.m_nHPARAM = Serializer.LoadInt(stream);
		this.m_strPARAM = Serializer.LoadString(stream, "utf-8");
		// Load replaces earlier entries rather than adding to them.
		this.listValue.Clear();
		// Zero or a negative count leaves listValue empty.
		int listValueCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < listValueCount; ++i)
		{
			_GaeaKeyValue val = new _GaeaKeyValue();
			Serializer.LoadMessage(stream, val);
			// Appending at the end keeps the wire order, so a save after a load writes the entries
			// in the same order.
			this.listValue.AddLast(val);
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

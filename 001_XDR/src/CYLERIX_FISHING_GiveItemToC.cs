/*
 * Encodes and decodes a message made of an int, a UTF-8 string, a second int and a counted list of
 * _FISHING_ITEM entries. Save writes these fields in that order after an optional message ID, and
 * Load reads them back in the same order. GetLength sums the same pieces so that it matches what
 * Save emits. SetSubMessageFlag(true) drops the ID from all three, so the writing and reading
 * sides must agree on the flag.
 */
using System;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_GiveItemToC : IMessage
{
	public const int nMsgID = 13690234;

	private bool bSubMessageFlag;

	public int nResult;

	public string strResult;

	public int nReason;

	public LinkedList<_FISHING_ITEM> lstItemList = new LinkedList<_FISHING_ITEM>();

	public CYLERIX_FISHING_GiveItemToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 13690234;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_GiveItemToC";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(13690234);
		}
		num += Serializer.GetIntLength(this.nResult);
		num += Serializer.GetStringLength(this.strResult, "utf-8");
		num += Serializer.GetIntLength(this.nReason);
		// Reserves 4 bytes for the item count.
		num += 4;
		foreach (IMessage current in this.lstItemList)
		{
			num += Serializer.GetMessageLength(current);
		}
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(13690234));
		}
		Serializer.SaveInt(stream, this.nResult);
		Serializer.SaveString(stream, this.strResult, "utf-8");
		Serializer.SaveInt(stream, this.nReason);
		// On a little-endian host, a 2-item list writes its count as 00 00 00 02, then each item
		// through SaveMessage.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.lstItemList.Count));
		foreach (IMessage current in this.lstItemList)
		{
			Serializer.SaveMessage(stream, current);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 13690234)
			{
				throw new XDRException("CYLERIX_FISHING_GiveItemToC.Load() - Invalid message identifier");
			}
		}
		this.nResult = Serializer.LoadInt(stream);
		this.strResult = Serializer.LoadString(stream, "utf-8");
		this.nReason = Serializer.LoadInt(stream);
		// Without this Clear, a second Load on the same object would append the new items after
		// the old ones.
		this.lstItemList.Clear();
		int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			_FISHING_ITEM value = new _FISHING_ITEM();
			Serializer.LoadMessage(stream, value);
			this.lstItemList.AddLast(value);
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

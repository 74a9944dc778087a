/*
 * Reads and writes a message with an int, a UTF-8 string, a long item ID, an int count, two more
 * longs and a counted list of _FISHING_ITEM entries, in that order. GetLength predicts the size of
 * what Save produces, and Load consumes the same sequence. Adding or moving a field therefore
 * means changing all three in step. When the sub-message flag is set, the leading message ID is
 * neither counted, written nor checked.
 */
using System;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_GetRandToC : IMessage
{
	public const int nMsgID = 31395162;

	private bool bSubMessageFlag;

	public int nResult;

	public string strResult;

	public long llItemId;

	public int nItemCount;

	public long llGameMoney;

	public long llCashMoney;

	/// <summary>
	/// Sent last: a raw Int32 count followed by each item's own encoding.
	/// </summary>
	public LinkedList<_FISHING_ITEM> lstCoupon = new LinkedList<_FISHING_ITEM>();

	public CYLERIX_FISHING_GetRandToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 31395162;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_GetRandToC";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(31395162);
		}
		num += Serializer.GetIntLength(this.nResult);
		num += Serializer.GetStringLength(this.strResult, "utf-8");
		num += Serializer.GetLongLength(this.llItemId);
		num += Serializer.GetIntLength(this.nItemCount);
		num += Serializer.GetLongLength(this.llGameMoney);
		num += Serializer.GetLongLength(this.llCashMoney);
		// Adds 4 bytes for the list count, which Save writes outside Serializer.
		num += 4;
		foreach (IMessage current in this.lstCoupon)
		{
			num += Serializer.GetMessageLength(current);
		}
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(31395162));
		}
		Serializer.SaveInt(stream, this.nResult);
		Serializer.SaveString(stream, this.strResult, "utf-8");
		Serializer.SaveLong(stream, this.llItemId);
		Serializer.SaveInt(stream, this.nItemCount);
		Serializer.SaveLong(stream, this.llGameMoney);
		Serializer.SaveLong(stream, this.llCashMoney);
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.lstCoupon.Count));
		foreach (IMessage current in this.lstCoupon)
		{
			Serializer.SaveMessage(stream, current);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Rejects a stream whose first Int32 is not this message's ID once its byte order is
			// converted. XDRException is thrown before anything has been loaded.
			if (num != 31395162)
			{
				throw new XDRException("CYLERIX_FISHING_GetRandToC.Load() - Invalid message identifier");
			}
		}
		this.nResult = Serializer.LoadInt(stream);
		this.strResult = Serializer.LoadString(stream, "utf-8");
		this.llItemId = Serializer.LoadLong(stream);
		this.nItemCount = Serializer.LoadInt(stream);
		this.llGameMoney = Serializer.LoadLong(stream);
		this.llCashMoney = Serializer.LoadLong(stream);
		// Emptied before reading so that a reused message does not keep items from an earlier
		// Load.
		this.lstCoupon.Clear();
		int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			_FISHING_ITEM value = new _FISHING_ITEM();
			Serializer.LoadMessage(stream, value);
			this.lstCoupon.AddLast(value);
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

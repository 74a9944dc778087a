/*
 * Serializes a result code and text, a variable-length list of _FishTankFishInfo records and two
 * money totals. The list is written as a count followed by each record, and GetLength mirrors that
 * layout by adding a fixed 4 for the count. Load rebuilds the list from scratch, so after a load
 * the list holds only the records read from the stream.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using System.Collections.Generic;
using XDR.Translator;
public sealed class CYLERIX_FISHING_SaleFishResultToC : XDR.IMessage
{
	public const int nMsgID = 18090490;
	private bool bSubMessageFlag;
	public int nResult;
	public string strResult;
	public LinkedList<_FishTankFishInfo> lstFishTank = new LinkedList<_FishTankFishInfo>();
	public long llSaleGameMoney;
	public long llGameMoney;
	public CYLERIX_FISHING_SaleFishResultToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return 18090490;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_SaleFishResultToC";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(18090490);
		}
		num += Serializer.GetIntLength(this.nResult);
		num += Serializer.GetStringLength(this.strResult, "utf-8");
		// Four bytes for the list count, which Save writes with stream.Write(int); BinaryWriter
		// writes an int as four bytes. This term is added even when the list is empty.
		num += 4;
		foreach (IMessage current in this.lstFishTank)
		{
			num += Serializer.GetMessageLength(current);
		}
		num += Serializer.GetLongLength(this.llSaleGameMoney);
		return num + Serializer.GetLongLength(this.llGameMoney);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(18090490));
		}
		Serializer.SaveInt(stream, this.nResult);
		Serializer.SaveString(stream, this.strResult, "utf-8");
		// The count is written in network order, just like the identifier, so the record count
		// comes before the records it describes.
		stream.Write(IPAddress.HostToNetworkOrder(this.lstFishTank.Count));
		foreach (IMessage current in this.lstFishTank)
		{
			Serializer.SaveMessage(stream, current);
		}
		Serializer.SaveLong(stream, this.llSaleGameMoney);
		Serializer.SaveLong(stream, this.llGameMoney);
	}
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 18090490)
			{
				throw new XDRException("CYLERIX_FISHING_SaleFishResultToC.Load() - Invalid message identifier");
			}
		}
		this.nResult = Serializer.LoadInt(stream);
		this.strResult = Serializer.LoadString(stream, "utf-8");
		// Clearing first keeps a reused instance from appending new records after old ones.
		this.lstFishTank.Clear();
		// A count of zero or a negative value skips the loop and leaves the list empty. For a
		// count of 3, three new records are read and appended in stream order, and only then are
		// the two money values read.
		int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			_FishTankFishInfo item = new _FishTankFishInfo();
			Serializer.LoadMessage(stream, item);
			this.lstFishTank.AddLast(item);
		}
		this.llSaleGameMoney = Serializer.LoadLong(stream);
		this.llGameMoney = Serializer.LoadLong(stream);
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

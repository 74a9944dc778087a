/*
 * Converts a message of an int, a UTF-8 string, a second int and a counted list of
 * _FISHING_AquariumInfo entries to bytes and back. GetLength adds up the size of what Save writes,
 * so the three methods must keep the same fields in the same order: optional message ID, nResult,
 * strResult, nBuyLimitCount, the list count, then each entry. When SetSubMessageFlag(true) is
 * called, the leading ID is dropped from length, writing and reading at once.
 */
using System;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_AquariumInfoToC : IMessage
{
	public const int nMsgID = 226197178;

	private bool bSubMessageFlag;

	public int nResult;

	public string strResult;

	public int nBuyLimitCount;

	/// <summary>
	/// Goes on the wire after nBuyLimitCount, as a raw Int32 count followed by each entry in list
	/// order.
	/// </summary>
	public LinkedList<_FISHING_AquariumInfo> listAquarium = new LinkedList<_FISHING_AquariumInfo>();

	public CYLERIX_FISHING_AquariumInfoToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 226197178;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_AquariumInfoToC";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(226197178);
		}
		num += Serializer.GetIntLength(this.nResult);
		num += Serializer.GetStringLength(this.strResult, "utf-8");
		num += Serializer.GetIntLength(this.nBuyLimitCount);
		// The 4 covers the list count, which Save writes with BinaryWriter.Write(int) rather than
		// through Serializer.
		num += 4;
		foreach (IMessage current in this.listAquarium)
		{
			num += Serializer.GetMessageLength(current);
		}
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(226197178));
		}
		Serializer.SaveInt(stream, this.nResult);
		Serializer.SaveString(stream, this.strResult, "utf-8");
		Serializer.SaveInt(stream, this.nBuyLimitCount);
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.listAquarium.Count));
		foreach (IMessage current in this.listAquarium)
		{
			Serializer.SaveMessage(stream, current);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID throws before any field is assigned, so the object keeps the values
			// from any earlier load.
			if (num != 226197178)
			{
				throw new XDRException("CYLERIX_FISHING_AquariumInfoToC.Load() - Invalid message identifier");
			}
		}
		this.nResult = Serializer.LoadInt(stream);
		this.strResult = Serializer.LoadString(stream, "utf-8");
		this.nBuyLimitCount = Serializer.LoadInt(stream);
		// Clearing first keeps a reused instance from appending onto entries from an earlier Load.
		// A count of zero or less skips the loop and leaves the list empty.
		this.listAquarium.Clear();
		int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			_FISHING_AquariumInfo value = new _FISHING_AquariumInfo();
			Serializer.LoadMessage(stream, value);
			this.listAquarium.AddLast(value);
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

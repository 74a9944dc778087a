/*
 * Serializes a long seconds value, a used flag and two integer prices, preceded by the identifier
 * 81357354 unless the sub-message flag is set. The field order long, boolean, int, int stays the
 * same across GetLength, Save and Load.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
public sealed class FISHING_SpecialMapTicketInfo : XDR.IMessage
{
	public const int nMsgID = 81357354;
	/// <summary>
	/// When an enclosing message sets this flag, the identifier is neither counted, written nor
	/// checked. This keeps GetLength, Save and Load consistent with one another.
	/// </summary>
	private bool bSubMessageFlag;
	public long llSec;
	public bool bUsed;
	public int nFishPrice;
	public int nGoldPrice;
	public FISHING_SpecialMapTicketInfo()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return 81357354;
	}
	public override string GetName()
	{
		return "FISHING_SpecialMapTicketInfo";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(81357354);
		}
		num += Serializer.GetLongLength(this.llSec);
		num += Serializer.GetBooleanLength(this.bUsed);
		num += Serializer.GetIntLength(this.nFishPrice);
		return num + Serializer.GetIntLength(this.nGoldPrice);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(81357354));
		}
		Serializer.SaveLong(stream, this.llSec);
		Serializer.SaveBoolean(stream, this.bUsed);
		Serializer.SaveInt(stream, this.nFishPrice);
		Serializer.SaveInt(stream, this.nGoldPrice);
	}
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 81357354)
			{
				throw new XDRException("FISHING_SpecialMapTicketInfo.Load() - Invalid message identifier");
			}
		}
		this.llSec = Serializer.LoadLong(stream);
		// The boolean sits between the long and the ints. What SaveBoolean writes must match both
		// what LoadBoolean reads and what GetBooleanLength reports, or nFishPrice is read from the
		// wrong position.
		this.bUsed = Serializer.LoadBoolean(stream);
		this.nFishPrice = Serializer.LoadInt(stream);
		this.nGoldPrice = Serializer.LoadInt(stream);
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

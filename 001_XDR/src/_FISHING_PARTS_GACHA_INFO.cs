// AUTO GENERATED, DO NOT TOUCH!!!!

using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Holds a level range and a coupon item ID as one message, with both level bounds unsigned and the
/// coupon ID 64-bit. The three fields are sized, written and read in the same order behind an
/// optional ID header.
/// </summary>
public sealed class _FISHING_PARTS_GACHA_INFO : IMessage
{
	public const int nMsgID = 185728010;

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "_FISHING_PARTS_GACHA_INFO"; }

	/// <summary>
	/// Unsigned fields use the UInt helpers; nothing here keeps nMinLevel at or below nMaxLevel.
	/// </summary>
	public uint nMinLevel;
	public uint nMaxLevel;
	public long llCouponItemId;


	public _FISHING_PARTS_GACHA_INFO()
	{
		bSubMessageFlag = false;
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength((int)nMsgID);	// packet header
		}

		nLength += Serializer.GetUIntLength(nMinLevel);
		nLength += Serializer.GetUIntLength(nMaxLevel);
		nLength += Serializer.GetLongLength(llCouponItemId);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
		}

		// Written with SaveUInt and read back with LoadUInt, so the field stays unsigned on both
		// sides.
		Serializer.SaveUInt(stream, nMinLevel);
		Serializer.SaveUInt(stream, nMaxLevel);
		Serializer.SaveLong(stream, llCouponItemId);
		
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// Without the sub-message flag the header must come first; any other ID throws
			// XDRException before the level fields are read.
			int msg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msg != (int)nMsgID) { throw new XDRException("_FISHING_PARTS_GACHA_INFO.Load() - Invalid message identifier"); }
		}

		nMinLevel = Serializer.LoadUInt(stream);
		nMaxLevel = Serializer.LoadUInt(stream);
		llCouponItemId = Serializer.LoadLong(stream);
		
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	private bool bSubMessageFlag;
};

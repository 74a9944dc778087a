/*
 * Encodes and decodes a fixed-layout message of an int, a UTF-8 string, two ints and two longs,
 * preceded by its message ID unless the sub-message flag is set. Save and Load walk the fields in
 * the same order, and GetLength adds the same pieces, so the three methods must be changed
 * together.
 */
using XDR;
using XDR.Translator;

public sealed class CYLERIX_FISHING_UpgradeItemToC : IMessage
{
	public const int nMsgID = 109650586;

	private bool bSubMessageFlag;

	public int nResult;

	public string strResult;

	public int nType;

	public int nSlotCnt;

	public long llGameMoney;

	public long llCashMoney;

	public CYLERIX_FISHING_UpgradeItemToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 109650586;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_UpgradeItemToC";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			// Counted only when Save will write it. With the sub-message flag set, the ID is
			// omitted entirely.
			num += Serializer.GetIntLength(109650586);
		}
		num += Serializer.GetIntLength(this.nResult);
		num += Serializer.GetStringLength(this.strResult, "utf-8");
		num += Serializer.GetIntLength(this.nType);
		num += Serializer.GetIntLength(this.nSlotCnt);
		num += Serializer.GetLongLength(this.llGameMoney);
		return num + Serializer.GetLongLength(this.llCashMoney);
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			// HostToNetworkOrder puts the ID in big-endian order, and Load reverses it with
			// NetworkToHostOrder before comparing.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(109650586));
		}
		Serializer.SaveInt(stream, this.nResult);
		Serializer.SaveString(stream, this.strResult, "utf-8");
		Serializer.SaveInt(stream, this.nType);
		Serializer.SaveInt(stream, this.nSlotCnt);
		Serializer.SaveLong(stream, this.llGameMoney);
		Serializer.SaveLong(stream, this.llCashMoney);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Any other leading Int32 throws XDRException, so bytes carrying a different ID are
			// not loaded into this class.
			if (num != 109650586)
			{
				throw new XDRException("CYLERIX_FISHING_UpgradeItemToC.Load() - Invalid message identifier");
			}
		}
		this.nResult = Serializer.LoadInt(stream);
		this.strResult = Serializer.LoadString(stream, "utf-8");
		this.nType = Serializer.LoadInt(stream);
		// nSlotCnt follows nType on the wire, matching Save.
		this.nSlotCnt = Serializer.LoadInt(stream);
		this.llGameMoney = Serializer.LoadLong(stream);
		this.llCashMoney = Serializer.LoadLong(stream);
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

/*
 * Serializes a sale result: result code and text, an item sequence number, a count and a remaining
 * count, two long money values and a double refund amount. It has no list or nested record, so the
 * layout is one fixed sequence after the optional identifier. GetLength, Save and Load list the
 * eight fields in the same order, and that order is the only thing that ties each value on the
 * stream to its field.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
public sealed class CYLERIX_FISHING_SaleItemResultToC : XDR.IMessage
{
	public const int nMsgID = 157727306;
	private bool bSubMessageFlag;
	public int nResult;
	public string strResult;
	public long llItemSeq;
	public int nCount;
	public int nRemainCount;
	public long llSaleGameMoney;
	public long llGameMoney;
	/// <summary>
	/// This is the only double in the message. It is measured with GetDoubleLength, written with
	/// SaveDouble and read with LoadDouble, so a change of its type has to be made in all three
	/// methods.
	/// </summary>
	public double dRefundMoney;
	public CYLERIX_FISHING_SaleItemResultToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return 157727306;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_SaleItemResultToC";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(157727306);
		}
		num += Serializer.GetIntLength(this.nResult);
		num += Serializer.GetStringLength(this.strResult, "utf-8");
		num += Serializer.GetLongLength(this.llItemSeq);
		num += Serializer.GetIntLength(this.nCount);
		num += Serializer.GetIntLength(this.nRemainCount);
		num += Serializer.GetLongLength(this.llSaleGameMoney);
		num += Serializer.GetLongLength(this.llGameMoney);
		return num + Serializer.GetDoubleLength(this.dRefundMoney);
	}
	/// <summary>
	/// Two ints follow the long item sequence number, and two longs follow them. Reordering any of
	/// these here alone would shift every later value Load reads.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(157727306));
		}
		Serializer.SaveInt(stream, this.nResult);
		Serializer.SaveString(stream, this.strResult, "utf-8");
		Serializer.SaveLong(stream, this.llItemSeq);
		Serializer.SaveInt(stream, this.nCount);
		Serializer.SaveInt(stream, this.nRemainCount);
		Serializer.SaveLong(stream, this.llSaleGameMoney);
		Serializer.SaveLong(stream, this.llGameMoney);
		Serializer.SaveDouble(stream, this.dRefundMoney);
	}
	/// <summary>
	/// nCount and nRemainCount are adjacent fields of the same type. If their order were swapped in
	/// Load alone, nothing would fail, but the two values would be exchanged.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 157727306)
			{
				throw new XDRException("CYLERIX_FISHING_SaleItemResultToC.Load() - Invalid message identifier");
			}
		}
		this.nResult = Serializer.LoadInt(stream);
		this.strResult = Serializer.LoadString(stream, "utf-8");
		this.llItemSeq = Serializer.LoadLong(stream);
		this.nCount = Serializer.LoadInt(stream);
		this.nRemainCount = Serializer.LoadInt(stream);
		this.llSaleGameMoney = Serializer.LoadLong(stream);
		this.llGameMoney = Serializer.LoadLong(stream);
		this.dRefundMoney = Serializer.LoadDouble(stream);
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

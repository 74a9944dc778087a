// AUTO GENERATED, DO NOT TOUCH!!!!

using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Describes a gacha item as one message: a 64-bit item ID, an item count and a refund amount. Save
/// and Load process them in that order after an optional ID header, and GetLength adds up their
/// sizes.
/// </summary>
public sealed class _FISHING_GACHA_ITEM : IMessage
{
	public const int nMsgID = 189716362;

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "_FISHING_GACHA_ITEM"; }

	public long llItemId;
	public int nItemCnt;
	public int nRefundMoney;


	public _FISHING_GACHA_ITEM()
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

		// The item ID is a long, so it uses GetLongLength; a mismatch with SaveLong or LoadLong
		// would misplace the two ints after it.
		nLength += Serializer.GetLongLength(llItemId);
		nLength += Serializer.GetIntLength(nItemCnt);
		nLength += Serializer.GetIntLength(nRefundMoney);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
		}

		Serializer.SaveLong(stream, llItemId);
		Serializer.SaveInt(stream, nItemCnt);
		Serializer.SaveInt(stream, nRefundMoney);
		
	}

	public override void Load(BinaryReader stream)
	{
		// As a sub-message no header is read, so the stream must already be positioned at
		// llItemId.
		if (!bSubMessageFlag)
		{
			int msg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msg != (int)nMsgID) { throw new XDRException("_FISHING_GACHA_ITEM.Load() - Invalid message identifier"); }
		}

		llItemId = Serializer.LoadLong(stream);
		nItemCnt = Serializer.LoadInt(stream);
		nRefundMoney = Serializer.LoadInt(stream);
		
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

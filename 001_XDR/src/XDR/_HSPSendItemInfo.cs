/*
 * Serializes one item to send: an optional ID header, then the long item sequence and the int
 * count. The order is the same in GetLength, Save and Load.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// An item of the player's bag sent with a mail, and how many.
/// </summary>
public sealed class _HSPSendItemInfo : XDR.IMessage
{
	public const int nMsgID = 80518586;

	/// <summary>
	/// When true, no header is counted, written or expected.
	/// </summary>
	private bool bSubMessageFlag;

	public long llItemSeq;
	/// <summary>
	/// Written as is; no range check is made here, so zero or negative counts pass through.
	/// </summary>
	public int nCount;

	public _HSPSendItemInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_HSPSendItemInfo";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(_HSPSendItemInfo.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.llItemSeq);
		nLength += Serializer.GetIntLength(this.nCount);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(_HSPSendItemInfo.nMsgID));
		}

		// Long first, then int; Load reads them back in this order.
		Serializer.SaveLong(stream, this.llItemSeq);
		Serializer.SaveInt(stream, this.nCount);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			// Header is read big-endian; a value other than nMsgID throws XDRException.
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != _HSPSendItemInfo.nMsgID)
			{
				throw new XDR.XDRException("_HSPSendItemInfo.Load() - Invalid message identifier");
			}
		}

		this.llItemSeq = Serializer.LoadLong(stream);
		this.nCount = Serializer.LoadInt(stream);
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

/*
 * Serializes one attached item: an optional ID header, the UTF-8 item id, the count and the used
 * flag. The order is fixed across GetLength, Save and Load.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// An item attached to a mail: the item id (as text), the count, and whether it was taken.
/// </summary>
public sealed class _HSPMailAttachItemInfo : XDR.IMessage
{
	public const int nMsgID = 206010202;

	/// <summary>
	/// True leaves the ID header out of length, output and input alike.
	/// </summary>
	private bool bSubMessageFlag;

	/// <summary>
	/// Kept as text and encoded as UTF-8, so its size on the wire depends on the characters in it.
	/// </summary>
	public string strItemId;
	public int nItemCount;
	public bool bUsed;

	public _HSPMailAttachItemInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_HSPMailAttachItemInfo";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(_HSPMailAttachItemInfo.nMsgID);
		}

		nLength += Serializer.GetStringLength(this.strItemId, "utf-8");
		nLength += Serializer.GetIntLength(this.nItemCount);
		nLength += Serializer.GetBooleanLength(this.bUsed);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(_HSPMailAttachItemInfo.nMsgID));
		}

		Serializer.SaveString(stream, this.strItemId, "utf-8");
		Serializer.SaveInt(stream, this.nItemCount);
		Serializer.SaveBoolean(stream, this.bUsed);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			// Header is read as a big-endian Int32; any other value throws XDRException and no
			// field is assigned.
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != _HSPMailAttachItemInfo.nMsgID)
			{
				throw new XDR.XDRException("_HSPMailAttachItemInfo.Load() - Invalid message identifier");
			}
		}

		// Fields are read in Save order: id, count, flag.
		this.strItemId = Serializer.LoadString(stream, "utf-8");
		this.nItemCount = Serializer.LoadInt(stream);
		this.bUsed = Serializer.LoadBoolean(stream);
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

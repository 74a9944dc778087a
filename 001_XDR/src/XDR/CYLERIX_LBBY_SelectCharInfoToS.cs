/*
 * Request with one int, the chosen character index, after the optional ID word. The whole message
 * is 8 bytes, or 4 as a sub-message, and GetLength, Save and Load all follow that order.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// Chooses the character to play with, by its index.
/// </summary>
public sealed class CYLERIX_LBBY_SelectCharInfoToS : XDR.IMessage
{
	public const int nMsgID = 208607786;

	private bool bSubMessageFlag;

	/// <summary>
	/// Sent unchanged as a 4-byte big-endian int. The message itself sets no range on it.
	/// </summary>
	public int nSelectCharIdx;

	public CYLERIX_LBBY_SelectCharInfoToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_SelectCharInfoToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_SelectCharInfoToS.nMsgID);
		}

		nLength += Serializer.GetIntLength(this.nSelectCharIdx);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_SelectCharInfoToS.nMsgID));
		}

		Serializer.SaveInt(stream, this.nSelectCharIdx);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID throws before the index is read, so nSelectCharIdx keeps its earlier
			// value.
			if (nID != CYLERIX_LBBY_SelectCharInfoToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_SelectCharInfoToS.Load() - Invalid message identifier");
			}
		}

		this.nSelectCharIdx = Serializer.LoadInt(stream);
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

/*
 * Carries one int, the unread mail count, as an XDR message. GetLength, Save and Load all walk the
 * same order: a big-endian ID word unless the sub-message flag is set, then nCount. The reader has
 * no field tags to resync on, so a field added to one of the three methods must be added to the
 * other two in the same place.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// Number of unread mails.
/// </summary>
public sealed class CYLERIX_LBBY_HSPGetNewMailCountToC : XDR.IMessage
{
	public const int nMsgID = 31396874;

	/// <summary>
	/// When true, the leading ID word is left out of the length, the save and the load. Serializer
	/// sets it around nested writes and reads, then puts the old value back.
	/// </summary>
	private bool bSubMessageFlag;

	public int nCount;

	public CYLERIX_LBBY_HSPGetNewMailCountToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_HSPGetNewMailCountToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_HSPGetNewMailCountToC.nMsgID);
		}

		nLength += Serializer.GetIntLength(this.nCount);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_HSPGetNewMailCountToC.nMsgID));
		}

		Serializer.SaveInt(stream, this.nCount);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_LBBY_HSPGetNewMailCountToC.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_HSPGetNewMailCountToC.Load() - Invalid message identifier");
			}
		}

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

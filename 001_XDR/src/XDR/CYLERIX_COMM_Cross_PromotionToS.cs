/*
 * Carries a single promotion id from client to server as a request message. Save writes the
 * message ID in network byte order and then the id through Serializer. Load reads them back in
 * that same order and rejects a stream whose leading ID differs. GetLength sums the same pieces,
 * so a caller can size a buffer before writing.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// Claims the reward of a cross promotion.
/// </summary>
public sealed class CYLERIX_COMM_Cross_PromotionToS : XDR.IMessage
{
	public const int nMsgID = 53466490;

	/// <summary>
	/// When true, the leading message ID is left out of GetLength, Save and Load alike, so the
	/// writer and the reader must set the same value.
	/// </summary>
	private bool bSubMessageFlag;

	public int nPromotionId;

	public CYLERIX_COMM_Cross_PromotionToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_COMM_Cross_PromotionToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_COMM_Cross_PromotionToS.nMsgID);
		}

		nLength += Serializer.GetIntLength(this.nPromotionId);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_COMM_Cross_PromotionToS.nMsgID));
		}

		Serializer.SaveInt(stream, this.nPromotionId);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_COMM_Cross_PromotionToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_COMM_Cross_PromotionToS.Load() - Invalid message identifier");
			}
		}

		this.nPromotionId = Serializer.LoadInt(stream);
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

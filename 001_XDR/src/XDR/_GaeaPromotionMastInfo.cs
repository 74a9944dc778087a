/*
 * Serializes one promotion entry: an optional ID header, then the unsigned event code and the
 * start value. The fields come in the same order in GetLength, Save and Load.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// A promotion: its event code, and whether it has started (not 0).
/// </summary>
public sealed class _GaeaPromotionMastInfo : XDR.IMessage
{
	public const int nMsgID = 132729594;

	/// <summary>
	/// When true, no ID header is counted, written or expected.
	/// </summary>
	private bool bSubMessageFlag;

	/// <summary>
	/// Unsigned, so GetLength, Save and Load all use Serializer's UInt helpers for it; if its type
	/// changes, all three must change together.
	/// </summary>
	public uint m_nEvtCode;
	public int m_nStart;

	public _GaeaPromotionMastInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_GaeaPromotionMastInfo";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(_GaeaPromotionMastInfo.nMsgID);
		}

		nLength += Serializer.GetUIntLength(this.m_nEvtCode);
		nLength += Serializer.GetIntLength(this.m_nStart);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(_GaeaPromotionMastInfo.nMsgID));
		}

		Serializer.SaveUInt(stream, this.m_nEvtCode);
		Serializer.SaveInt(stream, this.m_nStart);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong header throws XDRException and leaves both fields unchanged.
			if (nID != _GaeaPromotionMastInfo.nMsgID)
			{
				throw new XDR.XDRException("_GaeaPromotionMastInfo.Load() - Invalid message identifier");
			}
		}

		this.m_nEvtCode = Serializer.LoadUInt(stream);
		this.m_nStart = Serializer.LoadInt(stream);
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

/*
 * Serializes the player's value for one promotion: an optional ID header, the unsigned event code,
 * then the integer value. The order is the same across GetLength, Save and Load.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// The player's value in a promotion, by event code.
/// </summary>
public sealed class _GaeaPromotionUserInfo : XDR.IMessage
{
	public const int nMsgID = 37353898;

	/// <summary>
	/// True omits the ID header on every path; false, the default, includes it.
	/// </summary>
	private bool bSubMessageFlag;

	/// <summary>
	/// Unsigned event code, handled with the UInt helpers on all three paths.
	/// </summary>
	public uint m_nEvtCode;
	public int m_nValue;

	public _GaeaPromotionUserInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_GaeaPromotionUserInfo";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(_GaeaPromotionUserInfo.nMsgID);
		}

		nLength += Serializer.GetUIntLength(this.m_nEvtCode);
		nLength += Serializer.GetIntLength(this.m_nValue);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(_GaeaPromotionUserInfo.nMsgID));
		}

		Serializer.SaveUInt(stream, this.m_nEvtCode);
		Serializer.SaveInt(stream, this.m_nValue);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			// Header is read big-endian and compared with nMsgID; on a mismatch XDRException is
			// thrown before the fields are touched.
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != _GaeaPromotionUserInfo.nMsgID)
			{
				throw new XDR.XDRException("_GaeaPromotionUserInfo.Load() - Invalid message identifier");
			}
		}

		this.m_nEvtCode = Serializer.LoadUInt(stream);
		this.m_nValue = Serializer.LoadInt(stream);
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

/*
 * Carries two independent lists, promotion entries and the player's per-promotion entries, as one
 * message. Save writes an optional ID header, then for each list a 4-byte big-endian count
 * followed by each element through Serializer. Load reads the same order back, and GetLength sums
 * the same pieces, so all three methods must change together. The sub-message flag decides whether
 * the header is present, and it must match on both ends.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

/// <summary>
/// The promotions (events) and the player's state in them.
/// </summary>
public sealed class XDR_GaeaPromotionMastDataToC : XDR.IMessage
{
	/// <summary>
	/// Written big-endian ahead of the body and checked by Load; a mismatch throws XDRException.
	/// </summary>
	public const int nMsgID = 204124682;

	/// <summary>
	/// False by default, so the message carries its own ID header; when true, the header is left
	/// out of the length, of Save and of Load alike.
	/// </summary>
	private bool bSubMessageFlag;

	public LinkedList<_GaeaPromotionMastInfo> listPromotionMastInfo = new LinkedList<_GaeaPromotionMastInfo>();
	public LinkedList<_GaeaPromotionUserInfo> listPromotionUserInfo = new LinkedList<_GaeaPromotionUserInfo>();

	public XDR_GaeaPromotionMastDataToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XDR_GaeaPromotionMastDataToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(XDR_GaeaPromotionMastDataToC.nMsgID);
		}

		// Count prefix written raw as one Int32. With both lists empty and the flag set, the
		// length is just the two counts, 4 + 4 = 8 bytes.
		nLength += sizeof(int);
		foreach (_GaeaPromotionMastInfo val in this.listPromotionMastInfo)
		{
			nLength += Serializer.GetMessageLength(val);
		}
		nLength += sizeof(int);
		foreach (_GaeaPromotionUserInfo val in this.listPromotionUserInfo)
		{
			nLength += Serializer.GetMessageLength(val);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XDR_GaeaPromotionMastDataToC.nMsgID));
		}

		stream.Write(IPAddress.HostToNetworkOrder(this.listPromotionMastInfo.Count));
		foreach (_GaeaPromotionMastInfo val in this.listPromotionMastInfo)
		{
			Serializer.SaveMessage(stream, val);
		}
		stream.Write(IPAddress.HostToNetworkOrder(this.listPromotionUserInfo.Count));
		foreach (_GaeaPromotionUserInfo val in this.listPromotionUserInfo)
		{
			Serializer.SaveMessage(stream, val);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != XDR_GaeaPromotionMastDataToC.nMsgID)
			{
				throw new XDR.XDRException("XDR_GaeaPromotionMastDataToC.Load() - Invalid message identifier");
			}
		}

		// Cleared first, so loading into a reused instance replaces the list rather than appending
		// to it; a zero or negative count leaves it empty.
		this.listPromotionMastInfo.Clear();
		int listPromotionMastInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < listPromotionMastInfoCount; ++i)
		{
			_GaeaPromotionMastInfo val = new _GaeaPromotionMastInfo();
			Serializer.LoadMessage(stream, val);
			this.listPromotionMastInfo.AddLast(val);
		}
		this.listPromotionUserInfo.Clear();
		int listPromotionUserInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < listPromotionUserInfoCount; ++i)
		{
			_GaeaPromotionUserInfo val = new _GaeaPromotionUserInfo();
			Serializer.LoadMessage(stream, val);
			this.listPromotionUserInfo.AddLast(val);
		}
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

/*
 * Pushes world map data as two lists: notice strings and nested fishery info messages. Each list
 * is written as a 4-byte network-order count followed by its elements, notices first, and Load
 * reads them back in the same order. GetLength sums the two count fields and every element's
 * encoded size. The message ID prefix is present only while the sub-message flag is false.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

using XDR;
using XDR.Translator;


public sealed class CYLERIX_FISHING_WorldMapInfoPushToC : IMessage
{
	public const int nMsgID = 72714666;

	private bool bSubMessageFlag;
	public LinkedList<string> listNotice = new LinkedList<string>();
	public LinkedList<CYLERIX_FISHING_FisheryInfo> listFisheryInfo = new LinkedList<CYLERIX_FISHING_FisheryInfo>();

	public CYLERIX_FISHING_WorldMapInfoPushToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "CYLERIX_FISHING_WorldMapInfoPushToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		/* Check to update message header or not */
		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		// Two separate 4-byte counts are added, one per list; with two notices and no fisheries
		// this part is 4 plus the two string lengths plus 4.
		nLength += 4;
		foreach(string str in this.listNotice)
		{
			nLength += Serializer.GetStringLength(str, "utf-8");
		}
		nLength += 4;
		foreach (IMessage msg in this.listFisheryInfo)
		{
			nLength += Serializer.GetMessageLength(msg);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		/* Check to write message header or not */
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		stream.Write(IPAddress.HostToNetworkOrder(this.listNotice.Count));
		// Each notice is encoded as UTF-8 through the Serializer string helper, the same encoding
		// Load and GetLength use.
		foreach (string str in this.listNotice)
		{
			Serializer.SaveString(stream, str, "utf-8");
		}
		stream.Write(IPAddress.HostToNetworkOrder(listFisheryInfo.Count));
		foreach (IMessage msg in this.listFisheryInfo)
		{
			Serializer.SaveMessage(stream, msg);
		}
	}

	public override void Load(BinaryReader stream)
	{
		/* Check message header if required */
		if (this.bSubMessageFlag == false)
		{
			int nRecvMsgIDtmp = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nRecvMsgIDtmp != nMsgID)
			{
				throw new XDRException("CYLERIX_FISHING_WorldMapInfoPushToC.Load() - Invalid message identifier");
			}
		}

		this.listNotice.Clear();
		int nlistNoticeSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < nlistNoticeSize; i++)
		{
			string strTmp = Serializer.LoadString(stream, "utf-8");
			this.listNotice.AddLast(strTmp);
		}
		// Both lists are cleared before reading so a reused instance does not keep earlier
		// entries.
		listFisheryInfo.Clear();
		int nlistFisheryInfoSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nlistFisheryInfoSize; i++)
		{
			CYLERIX_FISHING_FisheryInfo stelmTmp = new CYLERIX_FISHING_FisheryInfo();
			Serializer.LoadMessage(stream, stelmTmp);
			this.listFisheryInfo.AddLast(stelmTmp);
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

/*
 * Serializes the state of a special fishery map: open flag, fishery name and id, open and close
 * times, a message, weather, four ticket-related flags, three long values, and a dictionary of
 * ticket info keyed by int. GetLength, Save and Load handle the fields in one fixed order that
 * forms the wire layout, so a field added or moved must be changed in all three. The dictionary
 * goes last as a 4-byte network-order pair count, followed by each key as an int and its value as
 * a nested message. The message ID prefix is skipped when the sub-message flag is set.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

using XDR;
using XDR.Translator;


public sealed class CYLERIX_FISHING_SpecialMapInfo : IMessage
{
	public const int nMsgID = 414538;

	private bool bSubMessageFlag;
	public bool bOpened;
	public string strFisheryName;
	public int nFisheryId;
	public long llOpenDate;
	public long llCloseDate;
	public string strMessage;
	public int nWeather;
	public bool bTicket;
	public bool bExpired;
	public bool bGiftTicket;
	public bool bUsed;
	public long llSec;
	public long llDurationSec;
	public long llTicketExpiredDate;
	/// <summary>
	/// Keys must be unique, because Load adds each pair with Dictionary.Add, which throws
	/// ArgumentException if the stream repeats a key.
	/// </summary>
	public Dictionary<int, FISHING_SpecialMapTicketInfo> mapTicket = new Dictionary<int, FISHING_SpecialMapTicketInfo>();

	public CYLERIX_FISHING_SpecialMapInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "CYLERIX_FISHING_SpecialMapInfo";
	}

	public override int GetLength()
	{
		int nLength = 0;

		/* Check to update message header or not */
		if (this.bSubMessageFlag == false)
		{
			// The header size is counted only when Save will write the header, which keeps
			// GetLength equal to the bytes Save produces.
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetBooleanLength(this.bOpened);
		nLength += Serializer.GetStringLength(this.strFisheryName, "utf-8");
		nLength += Serializer.GetIntLength(this.nFisheryId);
		nLength += Serializer.GetLongLength(this.llOpenDate);
		nLength += Serializer.GetLongLength(this.llCloseDate);
		nLength += Serializer.GetStringLength(this.strMessage, "utf-8");
		nLength += Serializer.GetIntLength(this.nWeather);
		nLength += Serializer.GetBooleanLength(this.bTicket);
		nLength += Serializer.GetBooleanLength(this.bExpired);
		nLength += Serializer.GetBooleanLength(this.bGiftTicket);
		nLength += Serializer.GetBooleanLength(this.bUsed);
		nLength += Serializer.GetLongLength(this.llSec);
		nLength += Serializer.GetLongLength(this.llDurationSec);
		nLength += Serializer.GetLongLength(this.llTicketExpiredDate);
		// 4 bytes for the pair count; each pair then adds its key's int length plus its value's
		// message length.
		nLength += 4;
		foreach(KeyValuePair<int, FISHING_SpecialMapTicketInfo> pair in this.mapTicket)
		{
			nLength += Serializer.GetIntLength(pair.Key);
			nLength += Serializer.GetMessageLength(pair.Value);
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

		Serializer.SaveBoolean(stream, this.bOpened);
		Serializer.SaveString(stream, this.strFisheryName, "utf-8");
		Serializer.SaveInt(stream, this.nFisheryId);
		Serializer.SaveLong(stream, this.llOpenDate);
		Serializer.SaveLong(stream, this.llCloseDate);
		Serializer.SaveString(stream, this.strMessage, "utf-8");
		Serializer.SaveInt(stream, this.nWeather);
		Serializer.SaveBoolean(stream, this.bTicket);
		Serializer.SaveBoolean(stream, this.bExpired);
		Serializer.SaveBoolean(stream, this.bGiftTicket);
		Serializer.SaveBoolean(stream, this.bUsed);
		Serializer.SaveLong(stream, this.llSec);
		Serializer.SaveLong(stream, this.llDurationSec);
		Serializer.SaveLong(stream, this.llTicketExpiredDate);
		// Pairs are written in the dictionary's enumeration order, and Load does not depend on
		// that order because it rebuilds the dictionary by key.
		stream.Write(IPAddress.HostToNetworkOrder(mapTicket.Count));
		foreach(KeyValuePair<int, FISHING_SpecialMapTicketInfo> pair in this.mapTicket)
		{
			Serializer.SaveInt(stream, pair.Key);
			Serializer.SaveMessage(stream, pair.Value);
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
				throw new XDRException("CYLERIX_FISHING_SpecialMapInfo.Load() - Invalid message identifier");
			}
		}

		this.bOpened = Serializer.LoadBoolean(stream);
		this.strFisheryName = Serializer.LoadString(stream, "utf-8");
		this.nFisheryId = Serializer.LoadInt(stream);
		this.llOpenDate = Serializer.LoadLong(stream);
		this.llCloseDate = Serializer.LoadLong(stream);
		this.strMessage = Serializer.LoadString(stream, "utf-8");
		this.nWeather = Serializer.LoadInt(stream);
		this.bTicket = Serializer.LoadBoolean(stream);
		this.bExpired = Serializer.LoadBoolean(stream);
		this.bGiftTicket = Serializer.LoadBoolean(stream);
		this.bUsed = Serializer.LoadBoolean(stream);
		this.llSec = Serializer.LoadLong(stream);
		this.llDurationSec = Serializer.LoadLong(stream);
		this.llTicketExpiredDate = Serializer.LoadLong(stream);
		// Cleared so a reload replaces all previous tickets; otherwise a key already present from
		// an earlier Load would make Add throw.
		this.mapTicket.Clear();
		int nMapTicketSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nMapTicketSize; i++)
		{
			// The key is read before its value, matching the key-then-message order Save writes
			// for each pair.
			int nKeyTmp = Serializer.LoadInt(stream);
			FISHING_SpecialMapTicketInfo stValueTmp = new FISHING_SpecialMapTicketInfo();
			Serializer.LoadMessage(stream, stValueTmp);
			this.mapTicket.Add(nKeyTmp, stValueTmp);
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

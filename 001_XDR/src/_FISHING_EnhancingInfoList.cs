// AUTO GENERATED, DO NOT TOUCH!!!!

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Defines an enhancement entry of sixteen numeric fields and a list message that carries a
/// sequence of such entries. _FISHING_EnhancingInfo writes its integers and two floats in declared
/// order, and the list writes a 4-byte element count, then each entry through Serializer's message
/// helpers. Loading the list creates one fresh entry per counted element and fills it with
/// Serializer.LoadMessage, so the entry's field order must match between its Save and Load for the
/// list to decode. Either type sends a message-ID header only when its sub-message flag is false.
/// </summary>
public sealed class _FISHING_EnhancingInfo : IMessage
{
	public const int nMsgID = 122056778;

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "_FISHING_EnhancingInfo"; }

	public int nGrade;
	public int nPrice;
	public float fAttackDamage;
	public int nAddHealth;
	public float fCriticalDamage;
	public int nCriticalChance;
	public int nBigChance;
	public int nItemHealth;
	public int nFortune;
	public int nExp;
	public int nGold;
	public int nPoisonChance;
	public int nStunChance;
	public int nPoisonDamage;
	public int nPetType;
	public int nTimeup;


	public _FISHING_EnhancingInfo()
	{
		bSubMessageFlag = false;
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength((int)nMsgID);	// packet header
		}

		nLength += Serializer.GetIntLength(nGrade);
		nLength += Serializer.GetIntLength(nPrice);
		nLength += Serializer.GetFloatLength(fAttackDamage);
		nLength += Serializer.GetIntLength(nAddHealth);
		nLength += Serializer.GetFloatLength(fCriticalDamage);
		nLength += Serializer.GetIntLength(nCriticalChance);
		nLength += Serializer.GetIntLength(nBigChance);
		nLength += Serializer.GetIntLength(nItemHealth);
		nLength += Serializer.GetIntLength(nFortune);
		nLength += Serializer.GetIntLength(nExp);
		nLength += Serializer.GetIntLength(nGold);
		nLength += Serializer.GetIntLength(nPoisonChance);
		nLength += Serializer.GetIntLength(nStunChance);
		nLength += Serializer.GetIntLength(nPoisonDamage);
		nLength += Serializer.GetIntLength(nPetType);
		nLength += Serializer.GetIntLength(nTimeup);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
		}

		Serializer.SaveInt(stream, nGrade);
		Serializer.SaveInt(stream, nPrice);
		// Floats go through SaveFloat, not SaveInt; Load must read this slot with LoadFloat, or
		// the bits are taken as the wrong type.
		Serializer.SaveFloat(stream, fAttackDamage);
		Serializer.SaveInt(stream, nAddHealth);
		Serializer.SaveFloat(stream, fCriticalDamage);
		Serializer.SaveInt(stream, nCriticalChance);
		Serializer.SaveInt(stream, nBigChance);
		Serializer.SaveInt(stream, nItemHealth);
		Serializer.SaveInt(stream, nFortune);
		Serializer.SaveInt(stream, nExp);
		Serializer.SaveInt(stream, nGold);
		Serializer.SaveInt(stream, nPoisonChance);
		Serializer.SaveInt(stream, nStunChance);
		Serializer.SaveInt(stream, nPoisonDamage);
		Serializer.SaveInt(stream, nPetType);
		Serializer.SaveInt(stream, nTimeup);
		
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// No field is assigned before this check, so on a mismatch the entry keeps its
			// previous values.
			if (msg != (int)nMsgID) { throw new XDRException("_FISHING_EnhancingInfo.Load() - Invalid message identifier"); }
		}

		nGrade = Serializer.LoadInt(stream);
		nPrice = Serializer.LoadInt(stream);
		fAttackDamage = Serializer.LoadFloat(stream);
		nAddHealth = Serializer.LoadInt(stream);
		fCriticalDamage = Serializer.LoadFloat(stream);
		nCriticalChance = Serializer.LoadInt(stream);
		nBigChance = Serializer.LoadInt(stream);
		nItemHealth = Serializer.LoadInt(stream);
		nFortune = Serializer.LoadInt(stream);
		nExp = Serializer.LoadInt(stream);
		nGold = Serializer.LoadInt(stream);
		nPoisonChance = Serializer.LoadInt(stream);
		nStunChance = Serializer.LoadInt(stream);
		nPoisonDamage = Serializer.LoadInt(stream);
		nPetType = Serializer.LoadInt(stream);
		nTimeup = Serializer.LoadInt(stream);
		
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	private bool bSubMessageFlag;
};


/// <summary>
/// Wraps a list of enhancement entries as one message: an optional ID header, a 4-byte count, then
/// each entry in list order.
/// </summary>
public sealed class _FISHING_EnhancingInfoList : IMessage
{
	public const int nMsgID = 107010010;

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "_FISHING_EnhancingInfoList"; }

	/// <summary>
	/// Starts empty, not null, so Save and GetLength can run on a fresh instance; an empty list
	/// writes only the count 0.
	/// </summary>
	public List<_FISHING_EnhancingInfo> vecInfo = new List<_FISHING_EnhancingInfo>();


	public _FISHING_EnhancingInfoList()
	{
		bSubMessageFlag = false;
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength((int)nMsgID);	// packet header
		}

		// The count takes a fixed 4 bytes because Save writes it with BinaryWriter.Write(int);
		// each entry then adds whatever Serializer.GetMessageLength reports for it.
		nLength += 4;	// array length
		foreach(var item in vecInfo)
		{
			nLength += Serializer.GetMessageLength(item);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
		}

		// The count is written before the entries so Load knows how many to read; with three
		// entries this is 3 followed by three encoded entries.
		stream.Write(IPAddress.HostToNetworkOrder(vecInfo.Count));
		foreach(var item in vecInfo)
		{
			Serializer.SaveMessage(stream, item);
		}
		
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msg != (int)nMsgID) { throw new XDRException("_FISHING_EnhancingInfoList.Load() - Invalid message identifier"); }
		}

		// Loading replaces the list contents, so one instance can be reused for several reads.
		vecInfo.Clear();
		// A count of zero or less leaves the list empty, because the loop body never runs.
		int nLenvecInfo = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nLenvecInfo; ++i)
		{
			// A new entry per element keeps each list item a separate object.
			_FISHING_EnhancingInfo sub_msg = new _FISHING_EnhancingInfo();
			Serializer.LoadMessage(stream, sub_msg);
			vecInfo.Add(sub_msg);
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

	private bool bSubMessageFlag;
};

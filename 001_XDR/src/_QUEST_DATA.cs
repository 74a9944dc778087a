/*
 * Describes a quest as a long record of ints, longs, UTF-8 strings and two counted lists, and
 * converts it to and from a binary stream. GetLength, Save and Load each walk the same sequence:
 * five ints, the NPC list, the quest type, three strings, the goal count, the goal-target list,
 * three single target longs, a string, two reward ints, a string, and two closing ints. Each list
 * is written as a big-endian count followed by its items. Load clears both lists before refilling
 * them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class _QUEST_DATA : IMessage
{
	public const int nMsgID = 223001146;
	private bool bSubMessageFlag;
	public int nId;
	public int nGroup;
	public int nFishery;
	public int nFisheryPoint;
	public int nLv;
	/// <summary>
	/// Serialized as a four-byte count and then one int per entry. For example, three NPC ids
	/// become the count 3 followed by three ints.
	/// </summary>
	public List<int > vecNPC = new List<int>();
	public int nQuestType;
	public string strTitle;
	public string strDesc;
	public string strGoalDesc;
	/// <summary>
	/// Written as a plain int, independent of vecGoalTargetId.Count. Nothing here keeps the two
	/// equal.
	/// </summary>
	public int nGoalCnt;
	/// <summary>
	/// Stored as a counted list of longs. The single fields llGoalTargetId through llGoalTargetId3
	/// are written separately after it.
	/// </summary>
	public List<long > vecGoalTargetId = new List<long>();
	public long llGoalTargetId;
	public long llGoalTargetId2;
	public long llGoalTargetId3;
	public string strResultDesc;
	public int nRewardGold;
	public int nRewardExp;
	public string strRewardItemId;
	public int nRewardItemCnt;
	public int nIndex;
	public _QUEST_DATA()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_QUEST_DATA";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetIntLength(nId);
		nLength += Serializer.GetIntLength(nGroup);
		nLength += Serializer.GetIntLength(nFishery);
		nLength += Serializer.GetIntLength(nFisheryPoint);
		nLength += Serializer.GetIntLength(nLv);
		// Four bytes for the vecNPC count. An empty list adds only these four bytes.
		nLength += sizeof(int);
		foreach( int nItem in vecNPC )
		{
			nLength += Serializer.GetIntLength(nItem);
		}
		nLength += Serializer.GetIntLength(nQuestType);
		// Every string uses the "utf-8" encoding name. GetStringLength, SaveString and LoadString
		// must all get the same name, or the length and the bytes disagree.
		nLength += Serializer.GetStringLength(strTitle, "utf-8");
		nLength += Serializer.GetStringLength(strDesc, "utf-8");
		nLength += Serializer.GetStringLength(strGoalDesc, "utf-8");
		nLength += Serializer.GetIntLength(nGoalCnt);
		// Four bytes for the vecGoalTargetId count, written just after nGoalCnt.
		nLength += sizeof(int);
		foreach( long llItem in vecGoalTargetId )
		{
			nLength += Serializer.GetLongLength(llItem);
		}
		nLength += Serializer.GetLongLength(llGoalTargetId);
		nLength += Serializer.GetLongLength(llGoalTargetId2);
		nLength += Serializer.GetLongLength(llGoalTargetId3);
		nLength += Serializer.GetStringLength(strResultDesc, "utf-8");
		nLength += Serializer.GetIntLength(nRewardGold);
		nLength += Serializer.GetIntLength(nRewardExp);
		nLength += Serializer.GetStringLength(strRewardItemId, "utf-8");
		nLength += Serializer.GetIntLength(nRewardItemCnt);
		nLength += Serializer.GetIntLength(nIndex);
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag ) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveInt( stream, nId );
		Serializer.SaveInt( stream, nGroup );
		Serializer.SaveInt( stream, nFishery );
		Serializer.SaveInt( stream, nFisheryPoint );
		Serializer.SaveInt( stream, nLv );
		// The count is written big-endian. Load reads it with NetworkToHostOrder just after nLv.
		stream.Write(IPAddress.HostToNetworkOrder(vecNPC.Count));
		foreach( int nItem in vecNPC )
		{
			Serializer.SaveInt( stream, nItem );
		}
		Serializer.SaveInt( stream, nQuestType );
		Serializer.SaveString( stream, strTitle, "utf-8" );
		Serializer.SaveString( stream, strDesc, "utf-8" );
		Serializer.SaveString( stream, strGoalDesc, "utf-8" );
		Serializer.SaveInt( stream, nGoalCnt );
		// The goal-target list follows nGoalCnt and comes before the three single target ids. Load
		// expects exactly this position.
		stream.Write(IPAddress.HostToNetworkOrder(vecGoalTargetId.Count));
		foreach( long llItem in vecGoalTargetId )
		{
			Serializer.SaveLong( stream, llItem );
		}
		Serializer.SaveLong( stream, llGoalTargetId );
		Serializer.SaveLong( stream, llGoalTargetId2 );
		Serializer.SaveLong( stream, llGoalTargetId3 );
		Serializer.SaveString( stream, strResultDesc, "utf-8" );
		Serializer.SaveInt( stream, nRewardGold );
		Serializer.SaveInt( stream, nRewardExp );
		Serializer.SaveString( stream, strRewardItemId, "utf-8" );
		Serializer.SaveInt( stream, nRewardItemCnt );
		Serializer.SaveInt( stream, nIndex );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( nMsgID != nMessageID ) throw new XDRException("_QUEST_DATA.Load() - Invalid message identifier");
		}
		nId = Serializer.LoadInt( stream );
		nGroup = Serializer.LoadInt( stream );
		nFishery = Serializer.LoadInt( stream );
		nFisheryPoint = Serializer.LoadInt( stream );
		nLv = Serializer.LoadInt( stream );
		// The list is cleared so reused instances do not keep NPC ids from an earlier load.
		vecNPC.Clear();
		// A zero or negative count skips the loop, leaving vecNPC empty.
		int nVectorSizenNPCID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int nx = 0; nx < nVectorSizenNPCID; nx++)
		{
			int nIntItem = Serializer.LoadInt( stream );
			vecNPC.Add(nIntItem);
		}
		nQuestType = Serializer.LoadInt( stream );
		// The three strings are read in title, description and goal-description order, matching
		// Save.
		strTitle = Serializer.LoadString( stream, "utf-8" );
		strDesc = Serializer.LoadString( stream, "utf-8" );
		strGoalDesc = Serializer.LoadString( stream, "utf-8" );
		nGoalCnt = Serializer.LoadInt( stream );
		// The list is cleared before refilling, for the same reason as vecNPC.
		vecGoalTargetId.Clear();
		// As with the NPC list, a count that is not positive yields an empty list.
		int nVectorSizellGoalItemID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int nx = 0; nx < nVectorSizellGoalItemID; nx++)
		{
			long lLongItem = Serializer.LoadLong( stream );
			vecGoalTargetId.Add(lLongItem);
		}
		llGoalTargetId = Serializer.LoadLong( stream );
		llGoalTargetId2 = Serializer.LoadLong( stream );
		llGoalTargetId3 = Serializer.LoadLong( stream );
		// strResultDesc comes after the three single target ids and before the reward ints.
		strResultDesc = Serializer.LoadString( stream, "utf-8" );
		nRewardGold = Serializer.LoadInt( stream );
		nRewardExp = Serializer.LoadInt( stream );
		strRewardItemId = Serializer.LoadString( stream, "utf-8" );
		nRewardItemCnt = Serializer.LoadInt( stream );
		// nIndex is the final field. Reading it completes this record, and any following bytes
		// belong to the caller's stream.
		nIndex = Serializer.LoadInt( stream );
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
};

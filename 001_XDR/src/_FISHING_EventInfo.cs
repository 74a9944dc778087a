// AUTO GENERATED, DO NOT TOUCH!!!!

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Serializes an event description: type and depth, several UTF-8 texts, goal values, a list of
/// 64-bit rewards, and start and end times held as longs. Fields travel in declared order. The
/// reward list sits mid-message as a 4-byte count followed by its values, so every field after it
/// is read only once that count has been consumed. GetLength, Save and Load must keep this same
/// sequence.
/// </summary>
public sealed class _FISHING_EventInfo : IMessage
{
	public const int nMsgID = 41399946;

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "_FISHING_EventInfo"; }

	public int nType;
	public int nDepth;
	public string strDesc;
	public string strTitle;
	public string strGoalDesc;
	/// <summary>
	/// Goal values are 64-bit and use the long helpers, unlike the int-sized counters around them.
	/// </summary>
	public long llGoal;
	public long llGoalSub;
	public int nGoalCount;
	public string strRewardDesc;
	public List<long> vecReward = new List<long>();
	public int nRewardCount;
	public string strGoalSuffix;
	/// <summary>
	/// The start and end times are plain longs here; this type does no date conversion.
	/// </summary>
	public long tStartDateTime;
	public long tEndDateTime;


	public _FISHING_EventInfo()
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

		nLength += Serializer.GetIntLength(nType);
		nLength += Serializer.GetIntLength(nDepth);
		nLength += Serializer.GetStringLength(strDesc, "utf-8");
		nLength += Serializer.GetStringLength(strTitle, "utf-8");
		nLength += Serializer.GetStringLength(strGoalDesc, "utf-8");
		nLength += Serializer.GetLongLength(llGoal);
		nLength += Serializer.GetLongLength(llGoalSub);
		nLength += Serializer.GetIntLength(nGoalCount);
		nLength += Serializer.GetStringLength(strRewardDesc, "utf-8");
		// The reward count is fixed at 4 bytes, matching Save's BinaryWriter.Write(int); with
		// three rewards the list adds 4 plus three times GetLongLength.
		nLength += 4;	// array length
		foreach(var item in vecReward)
		{
			nLength += Serializer.GetLongLength(item);
		}
		nLength += Serializer.GetIntLength(nRewardCount);
		nLength += Serializer.GetStringLength(strGoalSuffix, "utf-8");
		nLength += Serializer.GetLongLength(tStartDateTime);
		nLength += Serializer.GetLongLength(tEndDateTime);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
		}

		Serializer.SaveInt(stream, nType);
		Serializer.SaveInt(stream, nDepth);
		Serializer.SaveString(stream, strDesc, "utf-8");
		Serializer.SaveString(stream, strTitle, "utf-8");
		Serializer.SaveString(stream, strGoalDesc, "utf-8");
		Serializer.SaveLong(stream, llGoal);
		Serializer.SaveLong(stream, llGoalSub);
		Serializer.SaveInt(stream, nGoalCount);
		Serializer.SaveString(stream, strRewardDesc, "utf-8");
		// The count goes before the values so Load can size its loop, and the fields after the
		// list stay aligned only if exactly that many longs follow.
		stream.Write(IPAddress.HostToNetworkOrder(vecReward.Count));
		foreach(var item in vecReward)
		{
			Serializer.SaveLong(stream, item);
		}
		Serializer.SaveInt(stream, nRewardCount);
		Serializer.SaveString(stream, strGoalSuffix, "utf-8");
		Serializer.SaveLong(stream, tStartDateTime);
		Serializer.SaveLong(stream, tEndDateTime);
		
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msg != (int)nMsgID) { throw new XDRException("_FISHING_EventInfo.Load() - Invalid message identifier"); }
		}

		nType = Serializer.LoadInt(stream);
		nDepth = Serializer.LoadInt(stream);
		strDesc = Serializer.LoadString(stream, "utf-8");
		strTitle = Serializer.LoadString(stream, "utf-8");
		strGoalDesc = Serializer.LoadString(stream, "utf-8");
		llGoal = Serializer.LoadLong(stream);
		llGoalSub = Serializer.LoadLong(stream);
		nGoalCount = Serializer.LoadInt(stream);
		strRewardDesc = Serializer.LoadString(stream, "utf-8");
		// Cleared first so a reused instance holds only the rewards from the latest read.
		vecReward.Clear();
		int nLenvecReward = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nLenvecReward; ++i)
		{
			Int64 item = Serializer.LoadLong(stream);
			vecReward.Add(item);
		}
		// Read after the reward loop because Save writes nRewardCount after the list; it is a
		// separate field, not the list length.
		nRewardCount = Serializer.LoadInt(stream);
		strGoalSuffix = Serializer.LoadString(stream, "utf-8");
		tStartDateTime = Serializer.LoadLong(stream);
		tEndDateTime = Serializer.LoadLong(stream);
		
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

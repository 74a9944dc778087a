// AUTO GENERATED, DO NOT TOUCH!!!!

using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Carries a completion flag and three integers as one binary message, written and read in the same
/// order with an optional message-ID header in front.
/// </summary>
public sealed class _FISHING_EventUserInfo : IMessage
{
	public const int nMsgID = 73645738;

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "_FISHING_EventUserInfo"; }

	public bool bComplete;
	public int nType;
	public int nDepth;
	public int nAchieveCount;


	public _FISHING_EventUserInfo()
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

		// The boolean is sized by its own helper rather than treated as an int, so its wire width
		// is whatever the Serializer uses for booleans.
		nLength += Serializer.GetBooleanLength(bComplete);
		nLength += Serializer.GetIntLength(nType);
		nLength += Serializer.GetIntLength(nDepth);
		nLength += Serializer.GetIntLength(nAchieveCount);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
		}

		// bComplete goes first, and Load reads it first too; reordering either side shifts the
		// three integers that follow.
		Serializer.SaveBoolean(stream, bComplete);
		Serializer.SaveInt(stream, nType);
		Serializer.SaveInt(stream, nDepth);
		Serializer.SaveInt(stream, nAchieveCount);
		
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch throws before any field is assigned, leaving the object as it was.
			if (msg != (int)nMsgID) { throw new XDRException("_FISHING_EventUserInfo.Load() - Invalid message identifier"); }
		}

		bComplete = Serializer.LoadBoolean(stream);
		nType = Serializer.LoadInt(stream);
		nDepth = Serializer.LoadInt(stream);
		nAchieveCount = Serializer.LoadInt(stream);
		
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

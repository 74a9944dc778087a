// AUTO GENERATED, DO NOT TOUCH!!!!

using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Holds a pair of integers, nId and nAchieveCount, and turns them into a binary message and back.
/// GetLength, Save and Load walk the fields in the same order. Unless the sub-message flag is set,
/// Save puts the message ID in front, converted with HostToNetworkOrder, and Load checks that ID
/// first, throwing XDRException on a mismatch.
/// </summary>
public sealed class _FISHING_AchieveInfo : IMessage
{
	public const int nMsgID = 60798298;

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "_FISHING_AchieveInfo"; }

	public int nId;
	public int nAchieveCount;


	public _FISHING_AchieveInfo()
	{
		bSubMessageFlag = false;
	}

	public override int GetLength()
	{
		int nLength = 0;

		// A nested message carries no header, so its length leaves out the ID.
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength((int)nMsgID);	// packet header
		}

		nLength += Serializer.GetIntLength(nId);
		nLength += Serializer.GetIntLength(nAchieveCount);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
		}

		Serializer.SaveInt(stream, nId);
		Serializer.SaveInt(stream, nAchieveCount);
		
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msg != (int)nMsgID) { throw new XDRException("_FISHING_AchieveInfo.Load() - Invalid message identifier"); }
		}

		nId = Serializer.LoadInt(stream);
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

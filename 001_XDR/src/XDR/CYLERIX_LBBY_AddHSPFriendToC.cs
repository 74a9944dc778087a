/*
 * Delivers a list of member numbers from server to client. The layout is the optional message ID,
 * a big-endian int count, and then each number through Serializer.SaveLong. GetLength, Save and
 * Load follow that layout in the same order, and Load rebuilds the list from scratch.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

/// <summary>
/// Members added to the player's platform friends.
/// </summary>
public sealed class CYLERIX_LBBY_AddHSPFriendToC : XDR.IMessage
{
	public const int nMsgID = 211707290;

	private bool bSubMessageFlag;

	public List<long> vecMemberNo = new List<long>();

	public CYLERIX_LBBY_AddHSPFriendToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_AddHSPFriendToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_AddHSPFriendToC.nMsgID);
		}

		nLength += sizeof(int);
		foreach (long val in this.vecMemberNo)
		{
			nLength += Serializer.GetLongLength(val);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_AddHSPFriendToC.nMsgID));
		}

		// The count is converted with HostToNetworkOrder like the ID, so both sides agree on its
		// byte order whatever their own endianness.
		stream.Write(IPAddress.HostToNetworkOrder(this.vecMemberNo.Count));
		foreach (long val in this.vecMemberNo)
		{
			Serializer.SaveLong(stream, val);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_LBBY_AddHSPFriendToC.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_AddHSPFriendToC.Load() - Invalid message identifier");
			}
		}

		this.vecMemberNo.Clear();
		int vecMemberNoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// The loop trusts the count: with 2 it reads two longs, and a count of zero or less yields
		// an empty list.
		for (int i = 0; i < vecMemberNoCount; ++i)
		{
			this.vecMemberNo.Add(Serializer.LoadLong(stream));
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

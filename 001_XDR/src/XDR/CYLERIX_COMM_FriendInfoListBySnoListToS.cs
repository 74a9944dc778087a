/*
 * Sends a list of member numbers to the server. On the wire it is the optional message ID, then a
 * 4-byte big-endian count, then each number through Serializer.SaveLong. GetLength and Load walk
 * the same layout in the same order.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

/// <summary>
/// Asks for the friend records of the given member numbers.
/// </summary>
public sealed class CYLERIX_COMM_FriendInfoListBySnoListToS : XDR.IMessage
{
	public const int nMsgID = 246940058;

	private bool bSubMessageFlag;

	public List<long> vecSno = new List<long>();

	public CYLERIX_COMM_FriendInfoListBySnoListToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_COMM_FriendInfoListBySnoListToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_COMM_FriendInfoListBySnoListToS.nMsgID);
		}

		// The element count is written as a raw int, so it costs sizeof(int), which is 4 bytes.
		// With three numbers the body is 4 plus three GetLongLength results.
		nLength += sizeof(int);
		foreach (long val in this.vecSno)
		{
			nLength += Serializer.GetLongLength(val);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_COMM_FriendInfoListBySnoListToS.nMsgID));
		}

		stream.Write(IPAddress.HostToNetworkOrder(this.vecSno.Count));
		foreach (long val in this.vecSno)
		{
			Serializer.SaveLong(stream, val);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_COMM_FriendInfoListBySnoListToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_COMM_FriendInfoListBySnoListToS.Load() - Invalid message identifier");
			}
		}

		// Clearing first means a reused instance holds only the numbers from this stream. A count
		// of zero or below skips the loop and leaves the list empty.
		this.vecSno.Clear();
		int vecSnoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < vecSnoCount; ++i)
		{
			this.vecSno.Add(Serializer.LoadLong(stream));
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

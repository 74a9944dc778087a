/*
 * Defines two messages that each carry a single long member number and differ only in their
 * message ID and name, so their bytes after the header have the same shape. Each class writes a
 * big-endian 4-byte ID unless its sub-message flag is set, then the long through Serializer. Load
 * rejects any ID other than its own with an XDRException.
 */
using System.Net;
using System.IO;
using XDR.Translator;

public sealed class CYLERIX_COMM_Invite_MoveStartToC : XDR.IMessage
{
	public const int nMsgID = 144972666;

	/// <summary>
	/// Set through SetSubMessageFlag and read at call time; it must match between the two sides,
	/// since with it set no ID is written or checked and the stream starts directly at the member
	/// number.
	/// </summary>
	private bool bSubMessageFlag;

	public long llMemberNo;

	public CYLERIX_COMM_Invite_MoveStartToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_COMM_Invite_MoveStartToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_COMM_Invite_MoveStartToC.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.llMemberNo);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_COMM_Invite_MoveStartToC.nMsgID));
		}

		Serializer.SaveLong(stream, this.llMemberNo);
	}

	public override void Load(BinaryReader stream)
	{
		if(false == this.bSubMessageFlag)
		{
			// Because both classes share a body layout, this ID check is the only thing that stops
			// one of these frames from being loaded as the other; on mismatch llMemberNo keeps its
			// previous value.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != CYLERIX_COMM_Invite_MoveStartToC.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_COMM_Invite_MoveStartToC.Load() - Invalid message identifier");
			}
		}

		this.llMemberNo = Serializer.LoadLong(stream);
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


public sealed class CYLERIX_COMM_Invite_MoveEndToS : XDR.IMessage
{
	public const int nMsgID = 6794458;

	private bool bSubMessageFlag;

	public long llMemberNo;

	public CYLERIX_COMM_Invite_MoveEndToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_COMM_Invite_MoveEndToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_COMM_Invite_MoveEndToS.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.llMemberNo);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_COMM_Invite_MoveEndToS.nMsgID));
		}

		Serializer.SaveLong(stream, this.llMemberNo);
	}

	public override void Load(BinaryReader stream)
	{
		if(false == this.bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != CYLERIX_COMM_Invite_MoveEndToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_COMM_Invite_MoveEndToS.Load() - Invalid message identifier");
			}
		}

		this.llMemberNo = Serializer.LoadLong(stream);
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

/*
 * Carries one member number as an invitation-accept request. The layout is an optional message ID
 * in network byte order, then the number through Serializer.SaveLong. Load reads in the same order
 * and throws XDRException when the leading ID is not this type's, so a stream meant for another
 * message is not decoded as this one.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// Accepts the invitation of a member.
/// </summary>
public sealed class CYLERIX_COMM_Invite_AcceptToS : XDR.IMessage
{
	public const int nMsgID = 81943514;

	private bool bSubMessageFlag;

	public long llMemberNo;

	public CYLERIX_COMM_Invite_AcceptToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_COMM_Invite_AcceptToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_COMM_Invite_AcceptToS.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.llMemberNo);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_COMM_Invite_AcceptToS.nMsgID));
		}

		Serializer.SaveLong(stream, this.llMemberNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			// The ID is converted from network to host order before the comparison, matching the
			// HostToNetworkOrder call in Save.
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_COMM_Invite_AcceptToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_COMM_Invite_AcceptToS.Load() - Invalid message identifier");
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

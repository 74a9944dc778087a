/*
 * Carries one invitee number as a cancel request. Its wire layout is the optional message ID
 * followed by a single long written by Serializer.SaveLong. GetLength, Save and Load each handle
 * those two pieces in that order.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// Withdraws an invitation sent to a member.
/// </summary>
public sealed class CYLERIX_COMM_Invite_CancelToS : XDR.IMessage
{
	public const int nMsgID = 34771322;

	/// <summary>
	/// If set, the ID is neither counted, written nor read, and the body starts directly with the
	/// long.
	/// </summary>
	private bool bSubMessageFlag;

	public long llInviteeNo;

	public CYLERIX_COMM_Invite_CancelToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_COMM_Invite_CancelToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_COMM_Invite_CancelToS.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.llInviteeNo);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_COMM_Invite_CancelToS.nMsgID));
		}

		Serializer.SaveLong(stream, this.llInviteeNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_COMM_Invite_CancelToS.nMsgID)
			{
				// A mismatched ID throws before llInviteeNo is touched, so the field keeps its
				// previous value.
				throw new XDR.XDRException("CYLERIX_COMM_Invite_CancelToS.Load() - Invalid message identifier");
			}
		}

		this.llInviteeNo = Serializer.LoadLong(stream);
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

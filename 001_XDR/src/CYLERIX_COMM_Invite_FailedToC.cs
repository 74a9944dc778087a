/*
 * Carries an invitee number, a reason code and a UTF-8 text as one binary message whose fields
 * GetLength, Save and Load handle in the same order: an optional big-endian message ID header,
 * then the long, the int and the string through Serializer. Load rejects any header ID other than
 * this class's own with an XDRException.
 */
using System.Net;
using System.IO;
using XDR.Translator;

public sealed class CYLERIX_COMM_Invite_FailedToC : XDR.IMessage
{
	public const int nMsgID = 124620794;

	/// <summary>
	/// When true, GetLength, Save and Load all skip the 4-byte ID header, so writer and reader must
	/// use the same setting or the fields are read from the wrong offset.
	/// </summary>
	private bool bSubMessageFlag;

	public long llInviteeNo;
	public int nReason;
	public string strMessage; // UTF-8

	public CYLERIX_COMM_Invite_FailedToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_COMM_Invite_FailedToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_COMM_Invite_FailedToC.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.llInviteeNo);
		nLength += Serializer.GetIntLength(this.nReason);
		nLength += Serializer.GetStringLength(this.strMessage, "utf-8");

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_COMM_Invite_FailedToC.nMsgID));
		}

		Serializer.SaveLong(stream, this.llInviteeNo);
		Serializer.SaveInt(stream, this.nReason);
		Serializer.SaveString(stream, this.strMessage, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			// The ID is flipped from network order to match how Save wrote it; a mismatch throws
			// before any field is touched, leaving the old field values in place.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != CYLERIX_COMM_Invite_FailedToC.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_COMM_Invite_FailedToC.Load() - Invalid message identifier");
			}
		}

		this.llInviteeNo = Serializer.LoadLong(stream);
		this.nReason = Serializer.LoadInt(stream);
		this.strMessage = Serializer.LoadString(stream, "utf-8");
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

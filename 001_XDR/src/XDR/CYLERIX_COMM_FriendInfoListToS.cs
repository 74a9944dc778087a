/*
 * Encodes a paging request for the friend list as four ints and a boolean in a fixed order:
 * offset, size, sort, context, online flag. Save, Load and GetLength must list these fields in the
 * same sequence. The stream has no field tags, so a reorder in one of them shifts every later
 * value.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// Asks for a page of the friend list: offset, count, sort order, context, and online friends only.
/// </summary>
public sealed class CYLERIX_COMM_FriendInfoListToS : XDR.IMessage
{
	public const int nMsgID = 38337642;

	private bool bSubMessageFlag;

	/// <summary>
	/// No range is checked here: any int, including a negative one, is written and read as is.
	/// </summary>
	public int nOffset;
	public int nSize;
	public int nSort;
	public int nContext;
	public bool bOnline;

	public CYLERIX_COMM_FriendInfoListToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_COMM_FriendInfoListToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_COMM_FriendInfoListToS.nMsgID);
		}

		nLength += Serializer.GetIntLength(this.nOffset);
		nLength += Serializer.GetIntLength(this.nSize);
		nLength += Serializer.GetIntLength(this.nSort);
		nLength += Serializer.GetIntLength(this.nContext);
		// The boolean is sized by GetBooleanLength to match the SaveBoolean call in Save.
		nLength += Serializer.GetBooleanLength(this.bOnline);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_COMM_FriendInfoListToS.nMsgID));
		}

		Serializer.SaveInt(stream, this.nOffset);
		Serializer.SaveInt(stream, this.nSize);
		Serializer.SaveInt(stream, this.nSort);
		Serializer.SaveInt(stream, this.nContext);
		Serializer.SaveBoolean(stream, this.bOnline);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_COMM_FriendInfoListToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_COMM_FriendInfoListToS.Load() - Invalid message identifier");
			}
		}

		this.nOffset = Serializer.LoadInt(stream);
		this.nSize = Serializer.LoadInt(stream);
		this.nSort = Serializer.LoadInt(stream);
		this.nContext = Serializer.LoadInt(stream);
		// Load overwrites all five fields, so no value from an earlier decode survives in a reused
		// instance.
		this.bOnline = Serializer.LoadBoolean(stream);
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

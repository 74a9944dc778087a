/*
 * Profile update carrying two UTF-8 strings and then two booleans, after the optional ID word. The
 * strings come first and vary in length, so where the booleans sit depends on them. Each boolean
 * takes a full 4-byte word. With a 5-byte nickname and empty today text the body is 12 + 4 + 8 =
 * 24 bytes.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// Sends the player's profile as the platform holds it: nickname, today's word, and whether the
/// gender and the age are shown to others.
/// </summary>
public sealed class CYLERIX_LBBY_UpdateHSPInfoToS : XDR.IMessage
{
	public const int nMsgID = 139267610;

	private bool bSubMessageFlag;

	/// <summary>
	/// Null strings here are sent as empty and load back as empty strings.
	/// </summary>
	public string strNickname;
	public string strToday;
	public bool bShowSex;
	public bool bShowAge;

	public CYLERIX_LBBY_UpdateHSPInfoToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_UpdateHSPInfoToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_UpdateHSPInfoToS.nMsgID);
		}

		nLength += Serializer.GetStringLength(this.strNickname, "utf-8");
		nLength += Serializer.GetStringLength(this.strToday, "utf-8");
		// Each boolean counts as 4 bytes, not 1.
		nLength += Serializer.GetBooleanLength(this.bShowSex);
		nLength += Serializer.GetBooleanLength(this.bShowAge);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_UpdateHSPInfoToS.nMsgID));
		}

		Serializer.SaveString(stream, this.strNickname, "utf-8");
		Serializer.SaveString(stream, this.strToday, "utf-8");
		// Written as the int 1 or 0.
		Serializer.SaveBoolean(stream, this.bShowSex);
		Serializer.SaveBoolean(stream, this.bShowAge);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_LBBY_UpdateHSPInfoToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_UpdateHSPInfoToS.Load() - Invalid message identifier");
			}
		}

		this.strNickname = Serializer.LoadString(stream, "utf-8");
		this.strToday = Serializer.LoadString(stream, "utf-8");
		// Any nonzero word loads as true, not only 1.
		this.bShowSex = Serializer.LoadBoolean(stream);
		this.bShowAge = Serializer.LoadBoolean(stream);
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

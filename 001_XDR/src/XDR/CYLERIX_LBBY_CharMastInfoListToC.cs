/*
 * Carries one int, the selected character index, after the optional message ID. Save writes it
 * through Serializer.SaveInt and Load reads it back with LoadInt. GetLength sums the ID and that
 * single int, and the ID part drops out when the sub-message flag is set.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// Reply to the lobby join with the player's characters. nSelectedMultiCharIdx is the character
/// chosen before, or -1 when none has been chosen yet (the client then shows character selection).
/// </summary>
public sealed class CYLERIX_LBBY_CharMastInfoListToC : XDR.IMessage
{
	public const int nMsgID = 65707450;

	private bool bSubMessageFlag;

	/// <summary>
	/// Passed through unchanged, so -1 and any other int reach the reader as sent. Nothing here
	/// checks the index against a list of characters.
	/// </summary>
	public int nSelectedMultiCharIdx;

	public CYLERIX_LBBY_CharMastInfoListToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_CharMastInfoListToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_CharMastInfoListToC.nMsgID);
		}

		nLength += Serializer.GetIntLength(this.nSelectedMultiCharIdx);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_CharMastInfoListToC.nMsgID));
		}

		Serializer.SaveInt(stream, this.nSelectedMultiCharIdx);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The ID is compared after conversion to host order. A mismatch throws and leaves
			// nSelectedMultiCharIdx unchanged.
			if (nID != CYLERIX_LBBY_CharMastInfoListToC.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_CharMastInfoListToC.Load() - Invalid message identifier");
			}
		}

		this.nSelectedMultiCharIdx = Serializer.LoadInt(stream);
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

/*
 * Login request with three version ints, a session number and two UTF-8 strings, written after the
 * optional ID word. Load reads them back in the same fixed order. The fixed parts take 4 + 4 + 4 +
 * 8 = 20 bytes. Each string adds 4 plus its bytes rounded up to 4, so a 7-byte OS name adds 12.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// Lobby login with the session ticket, sent first in the lobby join payload: the client version,
/// the session number, the OS name (with the rooting and SNS marks) and the device id.
/// </summary>
public sealed class CYLERIX_LBBY_TicketLoginToS : XDR.IMessage
{
	public const int nMsgID = 204735834;

	private bool bSubMessageFlag;

	/// <summary>
	/// The version is sent as three separate 4-byte words, major first, then minor, then build.
	/// </summary>
	public int nMajorVer;
	public int nMinorVer;
	public int nBuildNo;
	/// <summary>
	/// Sent as 8 bytes; LoadLong reads them back and throws an XDRException if fewer than 8 remain.
	/// </summary>
	public long llSessionNo;
	public string strOSName;
	public string strDeviceId;

	public CYLERIX_LBBY_TicketLoginToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_LBBY_TicketLoginToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(CYLERIX_LBBY_TicketLoginToS.nMsgID);
		}

		nLength += Serializer.GetIntLength(this.nMajorVer);
		nLength += Serializer.GetIntLength(this.nMinorVer);
		nLength += Serializer.GetIntLength(this.nBuildNo);
		// The long takes 8 bytes, twice an int, which GetLength must match.
		nLength += Serializer.GetLongLength(this.llSessionNo);
		nLength += Serializer.GetStringLength(this.strOSName, "utf-8");
		nLength += Serializer.GetStringLength(this.strDeviceId, "utf-8");

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(CYLERIX_LBBY_TicketLoginToS.nMsgID));
		}

		Serializer.SaveInt(stream, this.nMajorVer);
		Serializer.SaveInt(stream, this.nMinorVer);
		Serializer.SaveInt(stream, this.nBuildNo);
		Serializer.SaveLong(stream, this.llSessionNo);
		// The strings go last and in this order. Swapping them here without swapping them in Load
		// would put each value in the other field.
		Serializer.SaveString(stream, this.strOSName, "utf-8");
		Serializer.SaveString(stream, this.strDeviceId, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != CYLERIX_LBBY_TicketLoginToS.nMsgID)
			{
				throw new XDR.XDRException("CYLERIX_LBBY_TicketLoginToS.Load() - Invalid message identifier");
			}
		}

		this.nMajorVer = Serializer.LoadInt(stream);
		this.nMinorVer = Serializer.LoadInt(stream);
		this.nBuildNo = Serializer.LoadInt(stream);
		this.llSessionNo = Serializer.LoadLong(stream);
		this.strOSName = Serializer.LoadString(stream, "utf-8");
		// Read last, so a stream that is cut short inside it throws from Serializer, and
		// strDeviceId keeps its earlier value.
		this.strDeviceId = Serializer.LoadString(stream, "utf-8");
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

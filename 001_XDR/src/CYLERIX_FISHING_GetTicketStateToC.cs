/*
 * Carries a ticket-state reply made of a result code, result text and a button state (0 greyed, 1
 * clickable), and converts it to and from a binary stream. Save and Load use the same three-field
 * order, and GetLength counts the same fields. When the sub-message flag is clear, the message
 * identifier leads the record.
 */
using System.IO;
using System.Net;
using XDR;

public sealed class CYLERIX_FISHING_GetTicketStateToC : XDR.IMessage
{
	#region Constructors

	public CYLERIX_FISHING_GetTicketStateToC()
	{
		bSubMessageFlag = false;
	}

	#endregion
	#region Interface IMessage members

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "CYLERIX_FISHING_GetTicketStateToC"; }

	/// <summary>
	/// The sum of the three field sizes plus the identifier when the flag is clear. It must match
	/// what Save writes.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}

		nLength += XDR.Translator.Serializer.GetIntLength(nResult);
		nLength += XDR.Translator.Serializer.GetStringLength(strResult, "utf-8");
		nLength += XDR.Translator.Serializer.GetIntLength(nTicketButtonState);

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, nResult);
		XDR.Translator.Serializer.SaveString(stream, strResult, "utf-8");
		XDR.Translator.Serializer.SaveInt(stream, nTicketButtonState);

	}

	/// <summary>
	/// The identifier check runs only for a standalone message. The fields are then read in Save's
	/// order.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nReadMsgID != nMsgID)
				throw new XDR.XDRException("CYLERIX_FISHING_GetTicketStateToC.Load() - Invalid message identifier");
		}

		nResult = XDR.Translator.Serializer.LoadInt(stream);
		strResult = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		nTicketButtonState = XDR.Translator.Serializer.LoadInt(stream);
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }

	#endregion

	#region Data members

	/// <summary>
	/// Written first by Save and checked by Load for a standalone message.
	/// </summary>
	public const int nMsgID = 19349002;
	private bool bSubMessageFlag;


	//服务器返回值
	public int nResult;
	//服务器返回值文字信息
	public string strResult;
	//0按钮为灰 1可以点击
	public int nTicketButtonState;

	#endregion
}

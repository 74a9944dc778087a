/*
 * Describes one hall-of-fame entry: a type code, a 64-bit account id, a level, a rank, a nickname
 * string and an integer index. It is converted to and from a binary stream and is embedded in the
 * king records and in the hall-of-fame reply. GetLength, Save and Load follow the same six-field
 * order, and the sub-message flag decides whether the identifier leads the record.
 */
using System.IO;
using System.Net;
using XDR;

public sealed class FisingDefaultHallOfFameInfo : XDR.IMessage
{
	#region Constructors

	public FisingDefaultHallOfFameInfo()
	{
		bSubMessageFlag = false;
	}

	#endregion
	#region Interface IMessage members

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "FisingDefaultHallOfFameInfo"; }

	/// <summary>
	/// The sum of the six field sizes, plus the identifier when the flag is clear. It must agree
	/// with Save, or a containing message will miscount its bytes.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}

		nLength += XDR.Translator.Serializer.GetIntLength(nType);
		nLength += XDR.Translator.Serializer.GetLongLength(llMemberNo);
		nLength += XDR.Translator.Serializer.GetIntLength(lv);
		nLength += XDR.Translator.Serializer.GetIntLength(nRank);
		nLength += XDR.Translator.Serializer.GetStringLength(strNick, "utf-8");
		nLength += XDR.Translator.Serializer.GetIntLength(nCharIdx);

		return nLength;
	}

	/// <summary>
	/// The write order is type, account id, level, rank, nickname, index. Load reads the fields
	/// back in this sequence.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, nType);
		XDR.Translator.Serializer.SaveLong(stream, llMemberNo);
		XDR.Translator.Serializer.SaveInt(stream, lv);
		XDR.Translator.Serializer.SaveInt(stream, nRank);
		XDR.Translator.Serializer.SaveString(stream, strNick, "utf-8");
		XDR.Translator.Serializer.SaveInt(stream, nCharIdx);

	}

	/// <summary>
	/// For a standalone record, an identifier other than nMsgID raises XDRException before any
	/// field is read.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nReadMsgID != nMsgID)
				throw new XDR.XDRException("FisingDefaultHallOfFameInfo.Load() - Invalid message identifier");
		}

		nType = XDR.Translator.Serializer.LoadInt(stream);
		llMemberNo = XDR.Translator.Serializer.LoadLong(stream);
		lv = XDR.Translator.Serializer.LoadInt(stream);
		nRank = XDR.Translator.Serializer.LoadInt(stream);
		strNick = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		nCharIdx = XDR.Translator.Serializer.LoadInt(stream);
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }

	#endregion

	#region Data members

	/// <summary>
	/// Written first by Save and checked by Load only when the record is not a sub-message.
	/// </summary>
	public const int nMsgID = 76023930;
	private bool bSubMessageFlag;


	public int nType;
	//角色账号ID
	public long llMemberNo;
	//角色等级
	public int lv;
	//排名
	public int nRank;
	public string strNick;
	public int nCharIdx;

	#endregion
}

/*
 * Serializes one mail: an optional ID header, two longs, two UTF-8 strings, then the nested
 * content message written through Serializer. GetLength, Save and Load visit these in the same
 * order. The content's own size is folded in through GetMessageLength.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// One mail of a mail list: its number, the other member (sender of a received mail, receiver of a
/// sent one), the time stamp (yyyyMMddHHmmss) and the content.
/// </summary>
public sealed class _HSPMail : XDR.IMessage
{
	public const int nMsgID = 211381482;

	/// <summary>
	/// When true, the header is skipped on all paths; writer and reader must agree.
	/// </summary>
	private bool bSubMessageFlag;

	public long llMailNo;
	public long llOpponentMemberNo;
	public string strOpponentNick;
	public string strTimeStamp;
	/// <summary>
	/// Starts as an empty content object, so GetLength and Save have something to serialize before
	/// any Load.
	/// </summary>
	public _HSPMailContent mailContent = new _HSPMailContent();

	public _HSPMail()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_HSPMail";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(_HSPMail.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.llMailNo);
		nLength += Serializer.GetLongLength(this.llOpponentMemberNo);
		nLength += Serializer.GetStringLength(this.strOpponentNick, "utf-8");
		nLength += Serializer.GetStringLength(this.strTimeStamp, "utf-8");
		// Content comes last, so its variable size does not shift the earlier fields.
		nLength += Serializer.GetMessageLength(this.mailContent);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(_HSPMail.nMsgID));
		}

		Serializer.SaveLong(stream, this.llMailNo);
		Serializer.SaveLong(stream, this.llOpponentMemberNo);
		Serializer.SaveString(stream, this.strOpponentNick, "utf-8");
		Serializer.SaveString(stream, this.strTimeStamp, "utf-8");
		Serializer.SaveMessage(stream, this.mailContent);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != _HSPMail.nMsgID)
			{
				throw new XDR.XDRException("_HSPMail.Load() - Invalid message identifier");
			}
		}

		this.llMailNo = Serializer.LoadLong(stream);
		this.llOpponentMemberNo = Serializer.LoadLong(stream);
		this.strOpponentNick = Serializer.LoadString(stream, "utf-8");
		this.strTimeStamp = Serializer.LoadString(stream, "utf-8");
		// A fresh object is made before loading, so a content reference taken earlier keeps its
		// old data instead of being overwritten.
		this.mailContent = new _HSPMailContent();
		Serializer.LoadMessage(stream, this.mailContent);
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

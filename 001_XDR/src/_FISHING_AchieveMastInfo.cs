// AUTO GENERATED, DO NOT TOUCH!!!!

using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Carries seven fields, integers plus two UTF-8 strings, as one binary message. Save writes them
/// in declared order after an optional message-ID header, Load reads them back in that same order,
/// and GetLength sums their sizes so a buffer can be sized before Save. The three methods must stay
/// in step: moving or adding a field in one without the others shifts every later field on the
/// wire.
/// </summary>
public sealed class _FISHING_AchieveMastInfo : IMessage
{
	public const int nMsgID = 99620090;

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "_FISHING_AchieveMastInfo"; }

	public int nId;
	public int nType;
	public string strTitle;
	public string StrMessage;
	public int nWorld;
	public int nTarget;
	public int nTargetCount;


	public _FISHING_AchieveMastInfo()
	{
		bSubMessageFlag = false;
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength((int)nMsgID);	// packet header
		}

		nLength += Serializer.GetIntLength(nId);
		nLength += Serializer.GetIntLength(nType);
		// String sizes depend on the text and on the utf-8 encoding passed here, which must match
		// the encoding that Save and Load use.
		nLength += Serializer.GetStringLength(strTitle, "utf-8");
		nLength += Serializer.GetStringLength(StrMessage, "utf-8");
		nLength += Serializer.GetIntLength(nWorld);
		nLength += Serializer.GetIntLength(nTarget);
		nLength += Serializer.GetIntLength(nTargetCount);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
		}

		Serializer.SaveInt(stream, nId);
		Serializer.SaveInt(stream, nType);
		Serializer.SaveString(stream, strTitle, "utf-8");
		Serializer.SaveString(stream, StrMessage, "utf-8");
		Serializer.SaveInt(stream, nWorld);
		Serializer.SaveInt(stream, nTarget);
		Serializer.SaveInt(stream, nTargetCount);
		
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong ID means the stream is not at a message of this type, and the throw happens
			// before any field is read or assigned.
			if (msg != (int)nMsgID) { throw new XDRException("_FISHING_AchieveMastInfo.Load() - Invalid message identifier"); }
		}

		nId = Serializer.LoadInt(stream);
		nType = Serializer.LoadInt(stream);
		strTitle = Serializer.LoadString(stream, "utf-8");
		StrMessage = Serializer.LoadString(stream, "utf-8");
		nWorld = Serializer.LoadInt(stream);
		nTarget = Serializer.LoadInt(stream);
		nTargetCount = Serializer.LoadInt(stream);
		
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	private bool bSubMessageFlag;
};

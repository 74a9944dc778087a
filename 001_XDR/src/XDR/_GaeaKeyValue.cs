/*
 * Serializes one name and value pair: an optional ID header, then the UTF-8 name and the integer
 * value. GetLength, Save and Load walk the same two fields in the same order.
 */
using System.IO;
using System.Net;
using XDR.Translator;

/// <summary>
/// A named value of an event.
/// </summary>
public sealed class _GaeaKeyValue : XDR.IMessage
{
	public const int nMsgID = 54102090;

	/// <summary>
	/// True drops the ID header on all three paths; writer and reader must agree.
	/// </summary>
	private bool bSubMessageFlag;

	public string m_strName;
	public int m_nValue;

	public _GaeaKeyValue()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "_GaeaKeyValue";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (false == this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(_GaeaKeyValue.nMsgID);
		}

		nLength += Serializer.GetStringLength(this.m_strName, "utf-8");
		nLength += Serializer.GetIntLength(this.m_nValue);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (false == this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(_GaeaKeyValue.nMsgID));
		}

		Serializer.SaveString(stream, this.m_strName, "utf-8");
		Serializer.SaveInt(stream, this.m_nValue);
	}

	public override void Load(BinaryReader stream)
	{
		if (false == this.bSubMessageFlag)
		{
			// The header is read as a big-endian Int32 and must equal nMsgID; otherwise
			// XDRException is thrown before any field is read.
			int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != _GaeaKeyValue.nMsgID)
			{
				throw new XDR.XDRException("_GaeaKeyValue.Load() - Invalid message identifier");
			}
		}

		// Name is read before value, mirroring Save.
		this.m_strName = Serializer.LoadString(stream, "utf-8");
		this.m_nValue = Serializer.LoadInt(stream);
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

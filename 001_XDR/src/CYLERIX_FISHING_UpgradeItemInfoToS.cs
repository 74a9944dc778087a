/*
 * Encodes a request holding a single int, nType, after an optional big-endian identifier.
 * GetLength, Save and Load all read the sub-message flag, so the header is counted, written and
 * expected together or not at all. The int is handled through Translator.Serializer.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_UpgradeItemInfoToS : IMessage
{
	public const int nMsgID = 218264282; //Hash32 Value
	
	private bool bSubMessageFlag;

	public int nType;   


	public CYLERIX_FISHING_UpgradeItemInfoToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_UpgradeItemInfoToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_UpgradeItemInfoToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_UpgradeItemInfoToS.nMsgID);
	
		_len += Translator.Serializer.GetIntLength(this.nType);

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_UpgradeItemInfoToS.nMsgID));
		
		Translator.Serializer.SaveInt(stream, this.nType);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// NetworkToHostOrder undoes the HostToNetworkOrder swap done in Save, so the
			// comparison sees the same value on little- and big-endian hosts.
			if(_msgID != CYLERIX_FISHING_UpgradeItemInfoToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_UpgradeItemInfoToS.Load() - Invalid message identifier");
		}

		this.nType = Translator.Serializer.LoadInt(stream);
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

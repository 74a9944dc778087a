/*
 * Represents a payload-free message: with the sub-message flag clear it encodes to the 4-byte
 * big-endian identifier alone, and with the flag set it encodes to nothing. GetLength, Save and
 * Load all test that same flag, so the reported length always matches the bytes written and read.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_AquariumSaleInfoToS : IMessage
{
	public const int nMsgID = 255497562; //Hash32 Value
	
	private bool bSubMessageFlag;



	public CYLERIX_FISHING_AquariumSaleInfoToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_AquariumSaleInfoToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_AquariumSaleInfoToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_AquariumSaleInfoToS.nMsgID);
	

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_AquariumSaleInfoToS.nMsgID));
		
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Load only validates the header, since there are no fields to read; a wrong
			// identifier and a stream too short for ReadInt32 are the only ways it fails.
			if(_msgID != CYLERIX_FISHING_AquariumSaleInfoToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_AquariumSaleInfoToS.Load() - Invalid message identifier");
		}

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

/*
 * Defines a message with no fields whose encoded form is just its 4-byte big-endian identifier, or
 * empty when the sub-message flag is set. GetLength, Save and Load test that flag the same way, so
 * a GetLength result of zero means Save writes nothing.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_HSPUpdateToS : IMessage
{
	public const int nMsgID = 255034650; //Hash32 Value
	
	private bool bSubMessageFlag;



	public CYLERIX_FISHING_HSPUpdateToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_HSPUpdateToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_HSPUpdateToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_HSPUpdateToS.nMsgID);
	

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_HSPUpdateToS.nMsgID));
		
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Only the identifier is checked; any bytes after it stay in the stream for the
			// caller.
			if(_msgID != CYLERIX_FISHING_HSPUpdateToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_HSPUpdateToS.Load() - Invalid message identifier");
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

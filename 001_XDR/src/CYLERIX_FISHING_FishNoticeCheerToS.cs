/*
 * Defines a message whose encoding is only its identifier: 4 bytes, big-endian, or nothing at all
 * when the sub-message flag is set. Load reads and checks that identifier and has no fields to
 * fill. With the flag clear, decoding succeeds only when the stream starts with this exact
 * identifier.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_FishNoticeCheerToS : IMessage
{
	public const int nMsgID = 103541050; //Hash32 Value
	
	private bool bSubMessageFlag;



	public CYLERIX_FISHING_FishNoticeCheerToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_FishNoticeCheerToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_FishNoticeCheerToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_FishNoticeCheerToS.nMsgID);
	

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_FishNoticeCheerToS.nMsgID));
		
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The exception text names this class, which tells this failure apart from messages
			// that share the same empty layout.
			if(_msgID != CYLERIX_FISHING_FishNoticeCheerToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_FishNoticeCheerToS.Load() - Invalid message identifier");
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

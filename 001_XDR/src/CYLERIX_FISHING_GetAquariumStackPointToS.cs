/*
 * Encodes a request carrying one long, llAquariumItemSeq, behind an optional message identifier.
 * GetLength, Save and Load follow the same sequence: the header only while the sub-message flag is
 * false, then the long through Translator.Serializer. Load rejects a header that is not this
 * class's identifier before it touches the field.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_GetAquariumStackPointToS : IMessage
{
	public const int nMsgID = 207512522; //Hash32 Value
	
	private bool bSubMessageFlag;


	public long llAquariumItemSeq;   


	public CYLERIX_FISHING_GetAquariumStackPointToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_GetAquariumStackPointToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_GetAquariumStackPointToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_GetAquariumStackPointToS.nMsgID);
	
		_len += Translator.Serializer.GetLongLength(this.llAquariumItemSeq);

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_GetAquariumStackPointToS.nMsgID));
		
		// Goes through Translator.Serializer, unlike the header, which is written directly with
		// BinaryWriter.Write after a host-to-network byte swap.
		Translator.Serializer.SaveLong(stream, this.llAquariumItemSeq);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(_msgID != CYLERIX_FISHING_GetAquariumStackPointToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_GetAquariumStackPointToS.Load() - Invalid message identifier");
		}

		this.llAquariumItemSeq = Translator.Serializer.LoadLong(stream);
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

/*
 * Serializes a request holding a single long, llAquariumItemSeq, behind an optional 4-byte message
 * identifier. Save and Load walk the same sequence: the header first unless the sub-message flag
 * is set, then the long through Translator.Serializer. GetLength adds up the sizes of exactly
 * those pieces, so its result matches what Save writes.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_AquariumProduceInfoToS : IMessage
{
	public const int nMsgID = 38984330; //Hash32 Value
	
	private bool bSubMessageFlag;


	public long llAquariumItemSeq;   


	public CYLERIX_FISHING_AquariumProduceInfoToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_AquariumProduceInfoToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_AquariumProduceInfoToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_AquariumProduceInfoToS.nMsgID);
	
		_len += Translator.Serializer.GetLongLength(this.llAquariumItemSeq);

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_AquariumProduceInfoToS.nMsgID));
		
		Translator.Serializer.SaveLong(stream, this.llAquariumItemSeq);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Throws XDRException when the header holds a different identifier, before
			// llAquariumItemSeq is read, so that field keeps its previous value.
			if(_msgID != CYLERIX_FISHING_AquariumProduceInfoToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_AquariumProduceInfoToS.Load() - Invalid message identifier");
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

/*
 * Encodes a request holding one long, llAquariumItemSeq, behind an optional 4-byte big-endian
 * message identifier. Save writes the header unless the sub-message flag is set, and then the
 * long. Load reads in the same order and throws XDRException when the header does not match.
 * GetLength adds the sizes of exactly what Save writes.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_SetAquariumProfileAquariumToS : IMessage
{
	public const int nMsgID = 106340618; //Hash32 Value
	
	private bool bSubMessageFlag;


	public long llAquariumItemSeq;   


	public CYLERIX_FISHING_SetAquariumProfileAquariumToS()
	{
		// Starts false, so a new instance encodes with its identifier header until
		// SetSubMessageFlag(true) is called.
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_SetAquariumProfileAquariumToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_SetAquariumProfileAquariumToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_SetAquariumProfileAquariumToS.nMsgID);
	
		_len += Translator.Serializer.GetLongLength(this.llAquariumItemSeq);

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_SetAquariumProfileAquariumToS.nMsgID));
		
		Translator.Serializer.SaveLong(stream, this.llAquariumItemSeq);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The identifier is checked before the field is read, so a mismatch leaves
			// llAquariumItemSeq unchanged.
			if(_msgID != CYLERIX_FISHING_SetAquariumProfileAquariumToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_SetAquariumProfileAquariumToS.Load() - Invalid message identifier");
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

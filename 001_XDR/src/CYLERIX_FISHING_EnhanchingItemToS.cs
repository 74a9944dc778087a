/*
 * Encodes a request holding one long, llItemSeq, preceded by the message identifier unless the
 * sub-message flag is set. Save and Load use the same order and the same flag test. GetLength
 * mirrors Save by adding the header size only when the header is written, plus the long's size
 * from Translator.Serializer.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_EnhanchingItemToS : IMessage
{
	public const int nMsgID = 261422554; //Hash32 Value
	
	/// <summary>
	/// Set through SetSubMessageFlag; if the writer and the reader disagree on it, the reader is
	/// offset by the 4 header bytes for every field.
	/// </summary>
	private bool bSubMessageFlag;


	public long llItemSeq;   


	public CYLERIX_FISHING_EnhanchingItemToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_EnhanchingItemToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_EnhanchingItemToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_EnhanchingItemToS.nMsgID);
	
		_len += Translator.Serializer.GetLongLength(this.llItemSeq);

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_EnhanchingItemToS.nMsgID));
		
		Translator.Serializer.SaveLong(stream, this.llItemSeq);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(_msgID != CYLERIX_FISHING_EnhanchingItemToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_EnhanchingItemToS.Load() - Invalid message identifier");
		}

		this.llItemSeq = Translator.Serializer.LoadLong(stream);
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

/*
 * Encodes a request of two longs, llAquariumItemSeq then llFishSeq, behind an optional message
 * identifier. GetLength, Save and Load share the same sub-message flag test for the header and the
 * same field order after it. Load compares the decoded identifier against nMsgID and throws
 * XDRException on a mismatch before reading either field.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_SetAquariumProfileFishToS : IMessage
{
	public const int nMsgID = 148811962; //Hash32 Value
	
	private bool bSubMessageFlag;


	public long llAquariumItemSeq;   
	public long llFishSeq;   


	public CYLERIX_FISHING_SetAquariumProfileFishToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_SetAquariumProfileFishToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_SetAquariumProfileFishToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_SetAquariumProfileFishToS.nMsgID);
	
		_len += Translator.Serializer.GetLongLength(this.llAquariumItemSeq);
		_len += Translator.Serializer.GetLongLength(this.llFishSeq);

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_SetAquariumProfileFishToS.nMsgID));
		
		// Both fields are longs, so swapping their order in Save but not in Load would raise no
		// error at runtime and would simply exchange the two values.
		Translator.Serializer.SaveLong(stream, this.llAquariumItemSeq);
		Translator.Serializer.SaveLong(stream, this.llFishSeq);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(_msgID != CYLERIX_FISHING_SetAquariumProfileFishToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_SetAquariumProfileFishToS.Load() - Invalid message identifier");
		}

		this.llAquariumItemSeq = Translator.Serializer.LoadLong(stream);
		this.llFishSeq = Translator.Serializer.LoadLong(stream);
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

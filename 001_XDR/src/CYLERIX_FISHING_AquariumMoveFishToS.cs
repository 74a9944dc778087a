/*
 * Encodes and decodes a request carrying three long fields, in the fixed order current aquarium,
 * target aquarium, fish. Save emits an optional big-endian identifier header, then the three
 * values through Translator.Serializer. Load reads them back in that same order, and GetLength
 * sums the sizes of the same pieces. The sub-message flag must hold the same value on both ends,
 * because it decides whether the header is present at all.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_AquariumMoveFishToS : IMessage
{
	public const int nMsgID = 197739530; //Hash32 Value
	
	/// <summary>
	/// When true, GetLength, Save and Load all skip the identifier header; the constructor starts
	/// it at false.
	/// </summary>
	private bool bSubMessageFlag;


	public long llCurrentAquariumItemSeq;   
	public long llTargetAquariumItemSeq;   
	public long llFishSeq;   


	public CYLERIX_FISHING_AquariumMoveFishToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_AquariumMoveFishToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_AquariumMoveFishToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_AquariumMoveFishToS.nMsgID);
	
		_len += Translator.Serializer.GetLongLength(this.llCurrentAquariumItemSeq);
		_len += Translator.Serializer.GetLongLength(this.llTargetAquariumItemSeq);
		_len += Translator.Serializer.GetLongLength(this.llFishSeq);

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_AquariumMoveFishToS.nMsgID));
		
		Translator.Serializer.SaveLong(stream, this.llCurrentAquariumItemSeq);
		Translator.Serializer.SaveLong(stream, this.llTargetAquariumItemSeq);
		Translator.Serializer.SaveLong(stream, this.llFishSeq);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			// NetworkToHostOrder reverses the big-endian order Save used, so the comparison works
			// on any host endianness.
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(_msgID != CYLERIX_FISHING_AquariumMoveFishToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_AquariumMoveFishToS.Load() - Invalid message identifier");
		}

		// Field order here must mirror Save exactly: all three are longs, so swapping two lines
		// would load one sequence into another field without any error.
		this.llCurrentAquariumItemSeq = Translator.Serializer.LoadLong(stream);
		this.llTargetAquariumItemSeq = Translator.Serializer.LoadLong(stream);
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

/*
 * Encodes a request made of a long llItemId and an int nMeans, in that order, after an optional
 * message identifier. GetLength, Save and Load each check the sub-message flag first to include or
 * skip the 4-byte big-endian header. Each then handles the two fields through
 * Translator.Serializer in the same order.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_BuyAquariumToS : IMessage
{
	public const int nMsgID = 21706842; //Hash32 Value
	
	private bool bSubMessageFlag;


	public long llItemId;   
	public int nMeans;   


	public CYLERIX_FISHING_BuyAquariumToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_BuyAquariumToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_BuyAquariumToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_BuyAquariumToS.nMsgID);
	
		_len += Translator.Serializer.GetLongLength(this.llItemId);
		_len += Translator.Serializer.GetIntLength(this.nMeans);

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_BuyAquariumToS.nMsgID));
		
		// Written long-then-int, the reverse of BuyAquariumFishToS, so the two payload layouts are
		// not interchangeable even apart from their identifiers.
		Translator.Serializer.SaveLong(stream, this.llItemId);
		Translator.Serializer.SaveInt(stream, this.nMeans);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The identifier comparison is the only check Load makes; both field values are
			// accepted as read.
			if(_msgID != CYLERIX_FISHING_BuyAquariumToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_BuyAquariumToS.Load() - Invalid message identifier");
		}

		this.llItemId = Translator.Serializer.LoadLong(stream);
		this.nMeans = Translator.Serializer.LoadInt(stream);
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

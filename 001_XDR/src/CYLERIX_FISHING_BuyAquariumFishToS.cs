/*
 * Carries a purchase request made of an int fish type and a long aquarium sequence, encoded after
 * an optional big-endian message identifier. Save writes nFishType before llAquariumItemSeq, and
 * Load reads them in that order. GetLength totals the same int and long sizes, plus the header
 * when it is present. The sub-message flag, false from construction, decides that header for all
 * three methods.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_BuyAquariumFishToS : IMessage
{
	public const int nMsgID = 54697818; //Hash32 Value
	
	private bool bSubMessageFlag;


	public int nFishType;       //수족관에 구매할 물고기 타입
	public long llAquariumItemSeq;       //물고기를 구입하고자 하는 수족관 일련번호 (0일 경우 이펙트 아이템), 이펙트 아이템을 구매할경우는 이펙트 아이템 타입을 보냄


	public CYLERIX_FISHING_BuyAquariumFishToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_BuyAquariumFishToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_BuyAquariumFishToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_BuyAquariumFishToS.nMsgID);
	
		_len += Translator.Serializer.GetIntLength(this.nFishType);
		_len += Translator.Serializer.GetLongLength(this.llAquariumItemSeq);

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_BuyAquariumFishToS.nMsgID));
		
		// Reordering these two calls without doing the same in Load would make Load read the bytes
		// of one field as the other.
		Translator.Serializer.SaveInt(stream, this.nFishType);
		Translator.Serializer.SaveLong(stream, this.llAquariumItemSeq);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(_msgID != CYLERIX_FISHING_BuyAquariumFishToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_BuyAquariumFishToS.Load() - Invalid message identifier");
		}

		this.nFishType = Translator.Serializer.LoadInt(stream);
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

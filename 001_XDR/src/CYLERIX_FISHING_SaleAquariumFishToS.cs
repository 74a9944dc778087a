/*
 * Encodes a sale request: a long aquarium sequence, a boolean, then a list of long fish sequences.
 * Save writes the optional identifier header, the two scalars through Translator.Serializer, a
 * 4-byte big-endian element count, and each entry in list order. Load reverses these steps into
 * the same instance. For n entries, GetLength is the header size when present, plus the long and
 * boolean sizes, plus 4, plus n long sizes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_SaleAquariumFishToS : IMessage
{
	public const int nMsgID = 229852538; //Hash32 Value
	
	private bool bSubMessageFlag;


	public long llAquariumItemSeq;   
	public bool bAll;             //true면 수족관 등급에 맞는 모든 물고기를 판다.
	public LinkedList<long> lstFishSeq = new LinkedList<long>();       //물고기 판매 목록. bAll이 true인 경우는 무시된다.


	public CYLERIX_FISHING_SaleAquariumFishToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_SaleAquariumFishToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_SaleAquariumFishToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_SaleAquariumFishToS.nMsgID);
	
		_len += Translator.Serializer.GetLongLength(this.llAquariumItemSeq);
		_len += Translator.Serializer.GetBooleanLength(this.bAll);

		// This 4 counts the element count, which Save writes directly as a 32-bit int rather than
		// through Translator.Serializer.
		_len += 4;
		foreach(long _val in this.lstFishSeq)
		{
			_len += Translator.Serializer.GetLongLength(_val);
		}

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_SaleAquariumFishToS.nMsgID));
		
		Translator.Serializer.SaveLong(stream, this.llAquariumItemSeq);
		Translator.Serializer.SaveBoolean(stream, this.bAll);

		// The count is written even when the list is empty, so Load then reads 0 and ends with an
		// empty list.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.lstFishSeq.Count));

		foreach(long _val in this.lstFishSeq)
		{
			Translator.Serializer.SaveLong(stream, _val);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(_msgID != CYLERIX_FISHING_SaleAquariumFishToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_SaleAquariumFishToS.Load() - Invalid message identifier");
		}

		this.llAquariumItemSeq = Translator.Serializer.LoadLong(stream);
		this.bAll = Translator.Serializer.LoadBoolean(stream);
		// Clearing first makes Load replace the list's contents rather than append to entries left
		// from an earlier use of this instance.
		this.lstFishSeq.Clear();
		int _lenOflstFishSeq = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()); 

		// A count of zero or below runs no iterations; AddLast keeps the loaded order the same as
		// the order Save wrote.
		for(int _lstFishSeqIdx =0 ; _lstFishSeqIdx < _lenOflstFishSeq; _lstFishSeqIdx++)
		{
			long _lstFishSeqValue;
			_lstFishSeqValue = Translator.Serializer.LoadLong(stream);
			this.lstFishSeq.AddLast(_lstFishSeqValue);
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

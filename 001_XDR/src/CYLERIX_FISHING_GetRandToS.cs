/*
 * Serializes a request of two ints and a boolean, nType, nSubType and bCoupon. These follow an
 * optional big-endian identifier. Save writes them in that order through Translator.Serializer,
 * and Load reads them back in the same order. GetLength adds the int, int and boolean sizes, plus
 * the header when the sub-message flag is false.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_GetRandToS : IMessage
{
	public const int nMsgID = 234749578; //Hash32 Value
	
	private bool bSubMessageFlag;


	public int nType;   
	public int nSubType;   
	public bool bCoupon;        //오렌지 해치 입장권이 있으면 true


	public CYLERIX_FISHING_GetRandToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_GetRandToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_GetRandToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_GetRandToS.nMsgID);
	
		// Each field's size comes from Translator.Serializer rather than being fixed here, so the
		// total follows the encoding of Save's matching calls.
		_len += Translator.Serializer.GetIntLength(this.nType);
		_len += Translator.Serializer.GetIntLength(this.nSubType);
		_len += Translator.Serializer.GetBooleanLength(this.bCoupon);

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_GetRandToS.nMsgID));
		
		Translator.Serializer.SaveInt(stream, this.nType);
		Translator.Serializer.SaveInt(stream, this.nSubType);
		Translator.Serializer.SaveBoolean(stream, this.bCoupon);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(_msgID != CYLERIX_FISHING_GetRandToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_GetRandToS.Load() - Invalid message identifier");
		}

		// Fields are assigned one at a time, so a failure while reading a later field leaves the
		// earlier ones already updated on this instance.
		this.nType = Translator.Serializer.LoadInt(stream);
		this.nSubType = Translator.Serializer.LoadInt(stream);
		this.bCoupon = Translator.Serializer.LoadBoolean(stream);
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

/*
 * Encodes a request of an int nType and a boolean bChargeCashMoney, in that order, after an
 * optional message identifier. Save and Load process the header and fields in the same sequence.
 * GetLength sums the header size, counted only when the sub-message flag is false, with the int
 * and boolean sizes from Translator.Serializer.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_UpgradeItemToS : IMessage
{
	public const int nMsgID = 89416266; //Hash32 Value
	
	private bool bSubMessageFlag;


	public int nType;   
	public bool bChargeCashMoney; //시드로 업그레이드 비용을 지불할 지 말지 판단하는 플래그. 클라이언트에서 시드 갯수를 체크해서 시드가 부족하면 시드 부족하다고 내보내고 true를 보냄


	public CYLERIX_FISHING_UpgradeItemToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_UpgradeItemToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_UpgradeItemToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_UpgradeItemToS.nMsgID);
	
		_len += Translator.Serializer.GetIntLength(this.nType);
		_len += Translator.Serializer.GetBooleanLength(this.bChargeCashMoney);

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_UpgradeItemToS.nMsgID));
		
		// The wire order is int then boolean, and Load reads them the same way; reordering one
		// side alone would decode the int's bytes into the boolean.
		Translator.Serializer.SaveInt(stream, this.nType);
		Translator.Serializer.SaveBoolean(stream, this.bChargeCashMoney);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(_msgID != CYLERIX_FISHING_UpgradeItemToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_UpgradeItemToS.Load() - Invalid message identifier");
		}

		// Fields are assigned in Save's order, so a read failure on the boolean leaves nType
		// already overwritten.
		this.nType = Translator.Serializer.LoadInt(stream);
		this.bChargeCashMoney = Translator.Serializer.LoadBoolean(stream);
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

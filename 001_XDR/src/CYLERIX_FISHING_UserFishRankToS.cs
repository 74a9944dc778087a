/*
 * Encodes a request with a long llMemberNo and two ints, nGender and nFishType, written in that
 * order after an optional big-endian message identifier. GetLength adds the header size when the
 * sub-message flag is false, plus one long and two int sizes. Save writes those pieces, and Load
 * reads them back in the identical order.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_UserFishRankToS : IMessage
{
	public const int nMsgID = 183197706; //Hash32 Value
	
	private bool bSubMessageFlag;


	public long llMemberNo;   
	public int nGender;   
	public int nFishType;   


	public CYLERIX_FISHING_UserFishRankToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_UserFishRankToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_UserFishRankToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_UserFishRankToS.nMsgID);
	
		_len += Translator.Serializer.GetLongLength(this.llMemberNo);
		_len += Translator.Serializer.GetIntLength(this.nGender);
		_len += Translator.Serializer.GetIntLength(this.nFishType);

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_UserFishRankToS.nMsgID));
		
		// The long comes first and the two ints follow; since nGender and nFishType share a type,
		// swapping them on one side would pass without error and mix up the values.
		Translator.Serializer.SaveLong(stream, this.llMemberNo);
		Translator.Serializer.SaveInt(stream, this.nGender);
		Translator.Serializer.SaveInt(stream, this.nFishType);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(_msgID != CYLERIX_FISHING_UserFishRankToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_UserFishRankToS.Load() - Invalid message identifier");
		}

		// Assigned in Save's order; a failure partway through leaves the earlier fields already
		// changed on this instance.
		this.llMemberNo = Translator.Serializer.LoadLong(stream);
		this.nGender = Translator.Serializer.LoadInt(stream);
		this.nFishType = Translator.Serializer.LoadInt(stream);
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

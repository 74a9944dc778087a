/*
 * Defines a message with no payload fields. With the sub-message flag clear, its whole encoding is
 * the 4-byte big-endian message identifier; with the flag set, it encodes to nothing. GetLength,
 * Save and Load all branch on that same flag, so the length reported matches what Save writes and
 * what Load expects.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_AquariumInfoToS : IMessage
{
	public const int nMsgID = 249306282; //Hash32 Value
	
	/// <summary>
	/// Starts false in the constructor, so a new instance carries its identifier header until
	/// SetSubMessageFlag(true) is called.
	/// </summary>
	private bool bSubMessageFlag;



	public CYLERIX_FISHING_AquariumInfoToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_AquariumInfoToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_AquariumInfoToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_AquariumInfoToS.nMsgID);
	

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_AquariumInfoToS.nMsgID));
		
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched identifier stops decoding here with an XDRException, and no further
			// bytes are read.
			if(_msgID != CYLERIX_FISHING_AquariumInfoToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_AquariumInfoToS.Load() - Invalid message identifier");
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

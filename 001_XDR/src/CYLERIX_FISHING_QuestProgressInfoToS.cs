/*
 * Encodes a request carrying one int, nQuestGroup, after an optional message identifier. The
 * sub-message flag, false by default, decides whether GetLength counts the header, Save writes it,
 * and Load reads and verifies it. The int always follows, through Translator.Serializer's int
 * routines.
 */
using System.IO;
using XDR;
using Translator = XDR.Translator;

public sealed class CYLERIX_FISHING_QuestProgressInfoToS : IMessage
{
	public const int nMsgID = 184163050; //Hash32 Value
	
	private bool bSubMessageFlag;


	public int nQuestGroup;   


	public CYLERIX_FISHING_QuestProgressInfoToS()
	{
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return CYLERIX_FISHING_QuestProgressInfoToS.nMsgID;
	}

	public override string GetName()
	{
		return "CYLERIX_FISHING_QuestProgressInfoToS";
	}
	
	public override int GetLength()
	{
		int _len = 0;
		
		if(!this.bSubMessageFlag)
			_len += Translator.Serializer.GetIntLength(CYLERIX_FISHING_QuestProgressInfoToS.nMsgID);
	
		_len += Translator.Serializer.GetIntLength(this.nQuestGroup);

		return _len;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_QuestProgressInfoToS.nMsgID));
		
		// SaveInt pairs with LoadInt and GetIntLength, so changing this field's type means
		// changing all three calls together.
		Translator.Serializer.SaveInt(stream, this.nQuestGroup);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int _msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(_msgID != CYLERIX_FISHING_QuestProgressInfoToS.nMsgID)
				throw new XDRException("CYLERIX_FISHING_QuestProgressInfoToS.Load() - Invalid message identifier");
		}

		this.nQuestGroup = Translator.Serializer.LoadInt(stream);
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

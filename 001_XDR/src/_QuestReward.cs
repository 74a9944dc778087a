/*
 * Encodes a quest reward as one 32-bit and two 64-bit integers. It is nested inside
 * _FISHING_MastQuestInfo, whose Save and Load pass its existing questReward instance to
 * SaveMessage and LoadMessage. GetLength, Save and Load cover the fields in declaration order,
 * with a message ID in front only when the sub-message flag is false.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;


/***********************************************************
    Custom Struct. QuestReward
***********************************************************/

	public sealed class _QuestReward : IMessage
	{
		public const int nMsgID = 220909242;

		public     Int32                nRewardEP                 ;
		/// <summary>
		/// The two Int64 fields use the Long helpers while nRewardEP uses the Int helpers; changing
		/// a field's width requires the matching helper in all three methods.
		/// </summary>
		public     Int64                nRewardGameMoney          ;
		public     Int64                nRewardItemId             ;
		
		private bool bSubMessageFlag;
		public _QuestReward()
		{
			this.bSubMessageFlag = false;
		}
		public override int GetID()
	    {
		    return nMsgID;
	    }
	    
	    public override string GetName()
	    {
		    return "_QuestReward";
	    }
	    
	    public override int GetLength()
	    {
		    int nCount = 0;
		    
		    if ( !this.bSubMessageFlag ) nCount += Translator.Serializer.GetIntLength( nMsgID );
		    
		    nCount += Translator.Serializer.GetIntLength( nRewardEP );
		    nCount += Translator.Serializer.GetLongLength( nRewardGameMoney );
		    nCount += Translator.Serializer.GetLongLength( nRewardItemId );
			
			return nCount;
	    }
	    public override void Save(BinaryWriter stream)
	    {
		    if ( !this.bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		    
		    Translator.Serializer.SaveInt( stream, nRewardEP );
		    Translator.Serializer.SaveLong( stream, nRewardGameMoney );
		    Translator.Serializer.SaveLong( stream, nRewardItemId );
	    }
	    public override void Load(BinaryReader stream)
	    {
		    if (!this.bSubMessageFlag)
		    {
			    int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );	    
			    if ( nTempMsgID != nMsgID )
			    	throw new XDRException( "_QuestReward.Load() - Invalid message identifier" );
		    }
		    
            nRewardEP = Translator.Serializer.LoadInt( stream );
            nRewardGameMoney = Translator.Serializer.LoadLong( stream );
            nRewardItemId = Translator.Serializer.LoadLong( stream );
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

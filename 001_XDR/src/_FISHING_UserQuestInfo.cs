/*
 * Tracks progress on one quest: the quest id, a variable-length list of per-fish targets stored as
 * nested _QuestFish messages, and three flags. On the wire the list is a four-byte big-endian
 * count followed by each element, and GetLength mirrors this with a fixed 4 plus every element's
 * length. Load rebuilds the list from scratch, so field order and element type must match between
 * Save and Load.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using Translator = XDR.Translator;


/***********************************************************
    Custom Struct. FISHING_UserQuestInfo
***********************************************************/

	public sealed class _FISHING_UserQuestInfo : IMessage
	{
		public const int nMsgID = 243682298;

		public     Int32                      nQuestId                  ;
		/// <summary>
		/// A LinkedList, so Load appends elements with AddLast and the order read becomes the list
		/// order.
		/// </summary>
		public     LinkedList<_QuestFish>     lstQuestFish              = new LinkedList<_QuestFish>();
		public     Boolean                    bIsFinished               ;
		public     Boolean                    blsReward                 ;
		public     Boolean                    blsReadQuest              ;
		
		private bool bSubMessageFlag;
		public _FISHING_UserQuestInfo()
		{
			this.bSubMessageFlag = false;
		}
		public override int GetID()
	    {
		    return nMsgID;
	    }
	    
	    public override string GetName()
	    {
		    return "_FISHING_UserQuestInfo";
	    }
	    
	    public override int GetLength()
	    {
		    int nCount = 0;
		    
		    if ( !this.bSubMessageFlag ) nCount += Translator.Serializer.GetIntLength( nMsgID );
		    
		    nCount += Translator.Serializer.GetIntLength( nQuestId );
		    // The 4 covers the element count, which Save writes directly with stream.Write as a
		    // 32-bit int rather than through the serializer.
		    nCount+= 4;
		    foreach ( IMessage lstQuestFishElement in lstQuestFish )
		    {
		    	nCount += Translator.Serializer.GetMessageLength( lstQuestFishElement );
		    }
		    nCount += Translator.Serializer.GetBooleanLength( bIsFinished );
		    nCount += Translator.Serializer.GetBooleanLength( blsReward );
		    nCount += Translator.Serializer.GetBooleanLength( blsReadQuest );
			
			return nCount;
	    }
	    public override void Save(BinaryWriter stream)
	    {
		    if ( !this.bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		    
		    Translator.Serializer.SaveInt( stream, nQuestId );
		    // The count is written raw in network order; for three quest fish the bytes are 00 00
		    // 00 03, ahead of the first element.
		    stream.Write(IPAddress.HostToNetworkOrder(lstQuestFish.Count));
		    foreach ( IMessage lstQuestFishElement in lstQuestFish )
		    {
		    	Translator.Serializer.SaveMessage(stream, lstQuestFishElement);
		    }
		    Translator.Serializer.SaveBoolean( stream, bIsFinished );
		    Translator.Serializer.SaveBoolean( stream, blsReward );
		    Translator.Serializer.SaveBoolean( stream, blsReadQuest );
	    }
	    public override void Load(BinaryReader stream)
	    {
		    if (!this.bSubMessageFlag)
		    {
			    int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );	    
			    if ( nTempMsgID != nMsgID )
			    	throw new XDRException( "_FISHING_UserQuestInfo.Load() - Invalid message identifier" );
		    }
		    
            nQuestId = Translator.Serializer.LoadInt( stream );
            // Cleared first so calling Load twice on one object replaces the list instead of
            // appending a second copy.
            lstQuestFish.Clear();
            // A zero or negative count makes the loop skip, which leaves the list empty.
            Int32 tmpLstQuestFishLength = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            for ( Int32 i = 0 ; i < tmpLstQuestFishLength ; i++ )
            {
            	// A new _QuestFish is made for each element, so list entries never share state.
            	_QuestFish tmpLstQuestFish = new _QuestFish();
		    	Translator.Serializer.LoadMessage(stream, tmpLstQuestFish);
            	lstQuestFish.AddLast( tmpLstQuestFish );
            }
            bIsFinished = Translator.Serializer.LoadBoolean( stream );
            blsReward = Translator.Serializer.LoadBoolean( stream );
            blsReadQuest = Translator.Serializer.LoadBoolean( stream );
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

/*
 * Encodes one quest target as three integers in this order: a fish id, the goal count and the
 * count caught so far. It serves as the list element of _FISHING_UserQuestInfo, which creates one
 * instance per element on Load and writes each one with SaveMessage. GetLength, Save and Load
 * include a leading message ID unless the sub-message flag is set.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;


/***********************************************************
    Custom Struct. QuestFish
***********************************************************/

	public sealed class _QuestFish : IMessage
	{
		/// <summary>
		/// Written ahead of the three integers only while bSubMessageFlag is false.
		/// </summary>
		public const int nMsgID = 142092090;

		public     Int32                targetFishId              ;
		public     Int32                GoalFishCnt               ;
		/// <summary>
		/// Nothing here ties catchedFishCnt to GoalFishCnt, so any pair of values round-trips
		/// unchanged.
		/// </summary>
		public     Int32                catchedFishCnt            ;
		
		private bool bSubMessageFlag;
		public _QuestFish()
		{
			this.bSubMessageFlag = false;
		}
		public override int GetID()
	    {
		    return nMsgID;
	    }
	    
	    public override string GetName()
	    {
		    return "_QuestFish";
	    }
	    
	    public override int GetLength()
	    {
		    int nCount = 0;
		    
		    if ( !this.bSubMessageFlag ) nCount += Translator.Serializer.GetIntLength( nMsgID );
		    
		    nCount += Translator.Serializer.GetIntLength( targetFishId );
		    nCount += Translator.Serializer.GetIntLength( GoalFishCnt );
		    nCount += Translator.Serializer.GetIntLength( catchedFishCnt );
			
			return nCount;
	    }
	    public override void Save(BinaryWriter stream)
	    {
		    if ( !this.bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		    
		    Translator.Serializer.SaveInt( stream, targetFishId );
		    Translator.Serializer.SaveInt( stream, GoalFishCnt );
		    Translator.Serializer.SaveInt( stream, catchedFishCnt );
	    }
	    public override void Load(BinaryReader stream)
	    {
		    if (!this.bSubMessageFlag)
		    {
			    int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );	    
			    // Rejects a stream whose first four bytes, converted to host order, differ from
			    // nMsgID, before any count is read.
			    if ( nTempMsgID != nMsgID )
			    	throw new XDRException( "_QuestFish.Load() - Invalid message identifier" );
		    }
		    
            targetFishId = Translator.Serializer.LoadInt( stream );
            GoalFishCnt = Translator.Serializer.LoadInt( stream );
            catchedFishCnt = Translator.Serializer.LoadInt( stream );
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

/*
 * Carries one quest definition through the XDR stream as three integers, three UTF-8 strings and a
 * nested _QuestReward, in that declared order. GetLength, Save and Load walk the fields in the
 * same sequence, so adding, removing or reordering a field means changing all three together.
 * Unless the sub-message flag is set, each of them also covers a leading message ID, which Load
 * checks before touching any field.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;


/***********************************************************
    Custom Struct. FISHING_MastQuestInfo
***********************************************************/

	public sealed class _FISHING_MastQuestInfo : IMessage
	{
		/// <summary>
		/// Written ahead of the fields in network byte order and compared on Load, so both ends
		/// must use the same value for this structure.
		/// </summary>
		public const int nMsgID = 153918218;

		public     Int32                nQuestId                  ;
		public     Int32                nRegion                   ;
		public     Int32                nQuestLevel               ;
		public     String               strTitle                  ;
		public     String               strGoal                   ;
		public     String               contents                  ;
        /// <summary>
        /// Created together with the object so Load has an instance to fill; LoadMessage receives
        /// this same object and no new one is assigned, so other references to it see the loaded
        /// reward.
        /// </summary>
        public     _QuestReward         questReward = new _QuestReward();
		
		/// <summary>
		/// When true, the message is treated as embedded, and its ID header is neither counted,
		/// written nor expected.
		/// </summary>
		private bool bSubMessageFlag;
		public _FISHING_MastQuestInfo()
		{
			this.bSubMessageFlag = false;
		}
		public override int GetID()
	    {
		    return nMsgID;
	    }
	    
	    public override string GetName()
	    {
		    return "_FISHING_MastQuestInfo";
	    }
	    
	    public override int GetLength()
	    {
		    int nCount = 0;
		    
		    if ( !this.bSubMessageFlag ) nCount += Translator.Serializer.GetIntLength( nMsgID );
		    
		    nCount += Translator.Serializer.GetIntLength( nQuestId );
		    nCount += Translator.Serializer.GetIntLength( nRegion );
		    nCount += Translator.Serializer.GetIntLength( nQuestLevel );
		    nCount += Translator.Serializer.GetStringLength( strTitle, "utf-8" );
		    nCount += Translator.Serializer.GetStringLength( strGoal, "utf-8" );
		    nCount += Translator.Serializer.GetStringLength( contents, "utf-8" );
		    nCount += Translator.Serializer.GetMessageLength(questReward);
			
			return nCount;
	    }
	    public override void Save(BinaryWriter stream)
	    {
		    if ( !this.bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		    
		    Translator.Serializer.SaveInt( stream, nQuestId );
		    Translator.Serializer.SaveInt( stream, nRegion );
		    Translator.Serializer.SaveInt( stream, nQuestLevel );
		    Translator.Serializer.SaveString( stream, strTitle, "utf-8" );
		    Translator.Serializer.SaveString( stream, strGoal, "utf-8" );
		    Translator.Serializer.SaveString( stream, contents, "utf-8" );
		    Translator.Serializer.SaveMessage(stream, questReward);
	    }
	    public override void Load(BinaryReader stream)
	    {
		    if (!this.bSubMessageFlag)
		    {
			    // A mismatch throws before any field is assigned, so a failed Load leaves the
			    // earlier values in place.
			    int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );	    
			    if ( nTempMsgID != nMsgID )
			    	throw new XDRException( "_FISHING_MastQuestInfo.Load() - Invalid message identifier" );
		    }
		    
            nQuestId = Translator.Serializer.LoadInt( stream );
            nRegion = Translator.Serializer.LoadInt( stream );
            nQuestLevel = Translator.Serializer.LoadInt( stream );
            strTitle = Translator.Serializer.LoadString( stream, "utf-8" );
            strGoal = Translator.Serializer.LoadString( stream, "utf-8" );
            contents = Translator.Serializer.LoadString( stream, "utf-8" );
		    Translator.Serializer.LoadMessage(stream, questReward);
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

/*
 * Holds one ranking entry (nickname, level, photo string, fishery number and a 64-bit rating) and
 * converts it to and from the XDR stream. GetLength, Save and Load visit the fields in one fixed
 * order and mix signed and unsigned widths, so each field's serializer helper must match across
 * all three. The sub-message flag decides whether a leading message ID is present.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;


/***********************************************************
    Custom Struct. FISHING_RankingUserInfo
***********************************************************/

	public sealed class _FISHING_RankingUserInfo : IMessage
	{
		/// <summary>
		/// Compared against the first four bytes read by Load, unless the object is flagged as a
		/// sub-message.
		/// </summary>
		public const int nMsgID = 74344362;

		public     String               strNickName               ;
		/// <summary>
		/// Unsigned, so it goes through the UInt helpers; changing it to Int32 would also require
		/// the Int helpers in GetLength, Save and Load.
		/// </summary>
		public     UInt32               nLevel                    ;
		public     String               strPhotoInfo              ;
		public     Int32                nFisheryNumber            ;
		/// <summary>
		/// The only 64-bit field here, handled by the ULong helpers.
		/// </summary>
		public     UInt64               llRating                  ;
		
		private bool bSubMessageFlag;
		public _FISHING_RankingUserInfo()
		{
			this.bSubMessageFlag = false;
		}
		public override int GetID()
	    {
		    return nMsgID;
	    }
	    
	    public override string GetName()
	    {
		    return "_FISHING_RankingUserInfo";
	    }
	    
	    public override int GetLength()
	    {
		    int nCount = 0;
		    
		    if ( !this.bSubMessageFlag ) nCount += Translator.Serializer.GetIntLength( nMsgID );
		    
		    nCount += Translator.Serializer.GetStringLength( strNickName, "utf-8" );
		    nCount += Translator.Serializer.GetUIntLength( nLevel );
		    nCount += Translator.Serializer.GetStringLength( strPhotoInfo, "utf-8" );
		    nCount += Translator.Serializer.GetIntLength( nFisheryNumber );
		    nCount += Translator.Serializer.GetULongLength( llRating );
			
			return nCount;
	    }
	    public override void Save(BinaryWriter stream)
	    {
		    // With the flag clear, the ID goes out first in big-endian order; with it set, the
		    // stream starts directly with the nickname's encoding.
		    if ( !this.bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		    
		    Translator.Serializer.SaveString( stream, strNickName, "utf-8" );
		    Translator.Serializer.SaveUInt( stream, nLevel );
		    Translator.Serializer.SaveString( stream, strPhotoInfo, "utf-8" );
		    Translator.Serializer.SaveInt( stream, nFisheryNumber );
		    Translator.Serializer.SaveULong( stream, llRating );
	    }
	    public override void Load(BinaryReader stream)
	    {
		    if (!this.bSubMessageFlag)
		    {
			    int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );	    
			    if ( nTempMsgID != nMsgID )
			    	throw new XDRException( "_FISHING_RankingUserInfo.Load() - Invalid message identifier" );
		    }
		    
            strNickName = Translator.Serializer.LoadString( stream, "utf-8" );
            nLevel = Translator.Serializer.LoadUInt( stream );
            strPhotoInfo = Translator.Serializer.LoadString( stream, "utf-8" );
            nFisheryNumber = Translator.Serializer.LoadInt( stream );
            llRating = Translator.Serializer.LoadULong( stream );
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

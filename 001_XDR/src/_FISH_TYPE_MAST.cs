/*
 * Holds one fish-type record made of names, descriptive strings, numeric stats, flags, several
 * float values, a list of 64-bit bait ids and an extra string map, and serializes it for the XDR
 * stream. GetLength, Save and Load each visit the fields in declaration order. Both collections
 * are written as a raw four-byte big-endian count followed by their elements. The reader finds
 * every field by position alone, so any change to a field's type, helper or place must be made in
 * the same way in all three methods.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using Translator = XDR.Translator;


/***********************************************************
    Custom Struct. FISH_TYPE_MAST
***********************************************************/

	public sealed class _FISH_TYPE_MAST : IMessage
	{
		public const int nMsgID = 99347898;

		public     Int32                nFishType                 ;
		public     String               strFishName               ;
		public     String               strFishDesc               ;
		/// <summary>
		/// Unsigned, so all three methods use the UInt helpers for it, unlike the neighbouring
		/// Int32 fields.
		/// </summary>
		public     UInt32               nRareRatio                ;
		public     String               str3dImgName              ;
		public     Int32                nAquariumDepth            ;
		public     Boolean              bCollection               ;
		/// <summary>
		/// Each bait id is a 64-bit value sent with the Long helpers, and the list order is kept
		/// exactly on the wire.
		/// </summary>
		public     List< Int64 >        vecBait         = new List< Int64 >();
		public     Int32                nSoundType                ;
		public     Int32                nTrashType                ;
		public     Int32                nCollectionType           ;
		public     Int32                nProdMin                  ;
		public     Int32                nProdValue                ;
		public     Boolean              bSaleType                 ;
		public     Int32                nSalePrice                ;
		/// <summary>
		/// Sent through the Float helpers as two separate values, the minimum first.
		/// </summary>
		public     Single               fMinSize                  ;
		public     Single               fMaxSize                  ;
		public     Boolean              bHidden                   ;
		/// <summary>
		/// These three Single fields follow bHidden in the stream; because they share a type,
		/// swapping any two would go unnoticed by Load and their values would land in the wrong
		/// fields.
		/// </summary>
		public     Single               fStunRegist               ;
		public     Single               fPoisonRegist             ;
		public     Single               fTimeupRegist             ;
		public     Int32                nReleaseType              ;
		/// <summary>
		/// Serialized last, after nReleaseType, as a count followed by key-value string pairs in
		/// Dictionary enumeration order.
		/// </summary>
		public     Dictionary<String, String>  mapExtra         = new Dictionary<String, String>();
		
		private bool bSubMessageFlag;
		public _FISH_TYPE_MAST()
		{
			this.bSubMessageFlag = false;
		}
		public override int GetID()
	    {
		    return nMsgID;
	    }
	    
	    public override string GetName()
	    {
		    return "_FISH_TYPE_MAST";
	    }
	    
	    public override int GetLength()
	    {
		    int nCount = 0;
		    
		    // The header is counted only when the record stands alone, in step with the same
		    // condition in Save and Load.
		    if ( !this.bSubMessageFlag ) nCount += Translator.Serializer.GetIntLength( nMsgID );
		    
		    nCount += Translator.Serializer.GetIntLength( nFishType );
		    nCount += Translator.Serializer.GetStringLength( strFishName, "utf-8" );
		    nCount += Translator.Serializer.GetStringLength( strFishDesc, "utf-8" );
		    nCount += Translator.Serializer.GetUIntLength( nRareRatio );
		    nCount += Translator.Serializer.GetStringLength( str3dImgName, "utf-8" );
		    nCount += Translator.Serializer.GetIntLength( nAquariumDepth );
		    nCount += Translator.Serializer.GetBooleanLength( bCollection );
		    // Counts the raw 32-bit bait count that Save writes itself; for three baits the list
		    // adds 4 plus three GetLongLength results.
		    nCount+= 4;
		    foreach ( Int64 vecElement in vecBait )
		    {
		    	nCount += Translator.Serializer.GetLongLength( vecElement );
		    }
		    nCount += Translator.Serializer.GetIntLength( nSoundType );
		    nCount += Translator.Serializer.GetIntLength( nTrashType );
		    nCount += Translator.Serializer.GetIntLength( nCollectionType );
		    nCount += Translator.Serializer.GetIntLength( nProdMin );
		    nCount += Translator.Serializer.GetIntLength( nProdValue );
		    nCount += Translator.Serializer.GetBooleanLength( bSaleType );
		    nCount += Translator.Serializer.GetIntLength( nSalePrice );
		    nCount += Translator.Serializer.GetFloatLength( fMinSize );
		    nCount += Translator.Serializer.GetFloatLength( fMaxSize );
		    nCount += Translator.Serializer.GetBooleanLength( bHidden );
		    nCount += Translator.Serializer.GetFloatLength( fStunRegist );
		    nCount += Translator.Serializer.GetFloatLength( fPoisonRegist );
		    nCount += Translator.Serializer.GetFloatLength( fTimeupRegist );
		    nCount += Translator.Serializer.GetIntLength( nReleaseType );
		    // The same fixed 4, this time for the map's pair count, which Save also writes
		    // directly.
		    nCount+= 4;
		    foreach ( KeyValuePair<String, String> p in mapExtra )
		    {
		    	nCount += Translator.Serializer.GetStringLength( p.Key, "utf-8" );
		    	nCount += Translator.Serializer.GetStringLength( p.Value, "utf-8" );
		    }
			
			return nCount;
	    }
	    public override void Save(BinaryWriter stream)
	    {
		    // The ID comes first only when the record travels on its own; a sub-message starts
		    // directly at nFishType.
		    if ( !this.bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		    
		    Translator.Serializer.SaveInt( stream, nFishType );
		    Translator.Serializer.SaveString( stream, strFishName, "utf-8" );
		    Translator.Serializer.SaveString( stream, strFishDesc, "utf-8" );
		    Translator.Serializer.SaveUInt( stream, nRareRatio );
		    Translator.Serializer.SaveString( stream, str3dImgName, "utf-8" );
		    Translator.Serializer.SaveInt( stream, nAquariumDepth );
		    Translator.Serializer.SaveBoolean( stream, bCollection );
		    
		    // HostToNetworkOrder puts the count in big-endian order to match the
		    // NetworkToHostOrder in Load; two baits produce 00 00 00 02.
		    stream.Write(IPAddress.HostToNetworkOrder(vecBait.Count));
		    foreach ( Int64 vecElement in vecBait )
		    {
		    	Translator.Serializer.SaveLong(stream, vecElement);
		    }
		    
		    Translator.Serializer.SaveInt( stream, nSoundType );
		    Translator.Serializer.SaveInt( stream, nTrashType );
		    Translator.Serializer.SaveInt( stream, nCollectionType );
		    Translator.Serializer.SaveInt( stream, nProdMin );
		    Translator.Serializer.SaveInt( stream, nProdValue );
		    Translator.Serializer.SaveBoolean( stream, bSaleType );
		    Translator.Serializer.SaveInt( stream, nSalePrice );
		    Translator.Serializer.SaveFloat( stream, fMinSize );
		    Translator.Serializer.SaveFloat( stream, fMaxSize );
		    Translator.Serializer.SaveBoolean( stream, bHidden );
		    Translator.Serializer.SaveFloat( stream, fStunRegist );
		    Translator.Serializer.SaveFloat( stream, fPoisonRegist );
		    Translator.Serializer.SaveFloat( stream, fTimeupRegist );
		    Translator.Serializer.SaveInt( stream, nReleaseType );
		    
		    stream.Write(IPAddress.HostToNetworkOrder(mapExtra.Count));
		    foreach ( KeyValuePair<String, String> p in mapExtra )
		    {
		    	Translator.Serializer.SaveString(stream, p.Key, "utf-8");
		    	Translator.Serializer.SaveString(stream, p.Value, "utf-8");
		    }
	    }
	    public override void Load(BinaryReader stream)
	    {
		    if (!this.bSubMessageFlag)
		    {
			    // Reads four bytes and converts them to host order before comparing; a mismatch
			    // throws before any field is changed.
			    int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );	    
			    if ( nTempMsgID != nMsgID )
			    	throw new XDRException( "_FISH_TYPE_MAST.Load() - Invalid message identifier" );
		    }
		    
            nFishType = Translator.Serializer.LoadInt( stream );
            strFishName = Translator.Serializer.LoadString( stream, "utf-8" );
            strFishDesc = Translator.Serializer.LoadString( stream, "utf-8" );
            nRareRatio = Translator.Serializer.LoadUInt( stream );
            str3dImgName = Translator.Serializer.LoadString( stream, "utf-8" );
            nAquariumDepth = Translator.Serializer.LoadInt( stream );
            bCollection = Translator.Serializer.LoadBoolean( stream );
            
            // Cleared so that repeated Loads on one object replace the bait list rather than
            // extend it.
            vecBait.Clear();
            // A zero or negative count leaves the list empty, because the loop condition fails at
            // once.
            Int32 nvecBaitLength = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            for ( Int32 i = 0 ; i < nvecBaitLength ; i++ )
            {
		    	Int64 vecElement = Translator.Serializer.LoadLong(stream);
            	vecBait.Add(vecElement);
            }
            
            nSoundType = Translator.Serializer.LoadInt( stream );
            nTrashType = Translator.Serializer.LoadInt( stream );
            nCollectionType = Translator.Serializer.LoadInt( stream );
            nProdMin = Translator.Serializer.LoadInt( stream );
            nProdValue = Translator.Serializer.LoadInt( stream );
            bSaleType = Translator.Serializer.LoadBoolean( stream );
            nSalePrice = Translator.Serializer.LoadInt( stream );
            fMinSize = Translator.Serializer.LoadFloat( stream );
            fMaxSize = Translator.Serializer.LoadFloat( stream );
            bHidden = Translator.Serializer.LoadBoolean( stream );
            fStunRegist = Translator.Serializer.LoadFloat( stream );
            fPoisonRegist = Translator.Serializer.LoadFloat( stream );
            fTimeupRegist = Translator.Serializer.LoadFloat( stream );
            nReleaseType = Translator.Serializer.LoadInt( stream );
            
            // Cleared for the same reason; without it a second Load would meet keys that are
            // already present and Add would throw.
            mapExtra.Clear();
            Int32 nmapExtraLength = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            for ( Int32 i = 0 ; i < nmapExtraLength ; i++ )
            {
		    	String p1 = Translator.Serializer.LoadString(stream, "utf-8");
		    	String p2 = Translator.Serializer.LoadString(stream, "utf-8");
            	// A repeated key in the stream makes Add throw after every earlier field has
            	// already been overwritten.
            	mapExtra.Add(p1, p2);
            }
	    }
	    /// <summary>
	    /// Code that embeds this record must set the flag the same way before Save and before Load;
	    /// otherwise the ID header is written on one side and not expected on the other.
	    /// </summary>
	    public override void SetSubMessageFlag(bool bSubMessageFlag)
	    {
		    this.bSubMessageFlag = bSubMessageFlag;
	    }
	    public override bool GetSubMessageFlag()
	    {
		    return this.bSubMessageFlag;
	    }
    }

/*
 * Describes one fish entry (id, type, size grade, region and a fishery point string) plus an
 * open-ended string-to-string map of extra attributes, and moves it through the XDR stream.
 * GetLength, Save and Load walk the fields in the same order. The map is sent as a four-byte
 * big-endian pair count followed by key and value strings in the dictionary's enumeration order. A
 * leading message ID is present unless the sub-message flag is set.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using Translator = XDR.Translator;


/***********************************************************
    Custom Struct. FISH_MAST
***********************************************************/

	public sealed class _FISH_MAST : IMessage
	{
		public const int nMsgID = 11166986;

		public     Int32                nFishId                   ;
		public     Int32                nFishType                 ;
		public     Int32                nSizeGrd                  ;
		public     Int32                nRegion                   ;
		public     String               strFisheryPoint           ;
		/// <summary>
		/// Entries are not sorted by key on the wire: Save writes them in whatever order the
		/// Dictionary enumerates them, and Load adds them back with Add.
		/// </summary>
		public     Dictionary<String, String>  mapExtra         = new Dictionary<String, String>();
		
		private bool bSubMessageFlag;
		public _FISH_MAST()
		{
			this.bSubMessageFlag = false;
		}
		public override int GetID()
	    {
		    return nMsgID;
	    }
	    
	    public override string GetName()
	    {
		    return "_FISH_MAST";
	    }
	    
	    public override int GetLength()
	    {
		    int nCount = 0;
		    
		    if ( !this.bSubMessageFlag ) nCount += Translator.Serializer.GetIntLength( nMsgID );
		    
		    nCount += Translator.Serializer.GetIntLength( nFishId );
		    nCount += Translator.Serializer.GetIntLength( nFishType );
		    nCount += Translator.Serializer.GetIntLength( nSizeGrd );
		    nCount += Translator.Serializer.GetIntLength( nRegion );
		    nCount += Translator.Serializer.GetStringLength( strFisheryPoint, "utf-8" );
		    // Counts the raw four-byte pair count written by Save; with two entries the map costs
		    // 4 plus the lengths of four strings.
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
		    if ( !this.bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		    
		    Translator.Serializer.SaveInt( stream, nFishId );
		    Translator.Serializer.SaveInt( stream, nFishType );
		    Translator.Serializer.SaveInt( stream, nSizeGrd );
		    Translator.Serializer.SaveInt( stream, nRegion );
		    Translator.Serializer.SaveString( stream, strFisheryPoint, "utf-8" );
		    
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
			    int nTempMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );	    
			    if ( nTempMsgID != nMsgID )
			    	throw new XDRException( "_FISH_MAST.Load() - Invalid message identifier" );
		    }
		    
            nFishId = Translator.Serializer.LoadInt( stream );
            nFishType = Translator.Serializer.LoadInt( stream );
            nSizeGrd = Translator.Serializer.LoadInt( stream );
            nRegion = Translator.Serializer.LoadInt( stream );
            strFisheryPoint = Translator.Serializer.LoadString( stream, "utf-8" );
            
            // Cleared first so a reused object does not keep keys from an earlier Load; otherwise
            // Add would throw on a repeated key.
            mapExtra.Clear();
            // A zero or negative count reads no pairs.
            Int32 nmapExtraLength = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            for ( Int32 i = 0 ; i < nmapExtraLength ; i++ )
            {
		    	String p1 = Translator.Serializer.LoadString(stream, "utf-8");
		    	String p2 = Translator.Serializer.LoadString(stream, "utf-8");
            	// Add throws if the stream repeats a key, and by then the earlier fields and pairs
            	// have already been assigned, so the object is left partly updated.
            	mapExtra.Add(p1, p2);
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

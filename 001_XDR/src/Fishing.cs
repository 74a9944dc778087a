using System;
using System.IO;
using System.Collections.Generic;
using System.Net;

/// <summary>
///  Represents a message bundle:
/// self_define_key : _FISHING_FisheryPointMastInfo
///open_state : INT8
///fishery_id : INT32
///point_idx : INT32
///fishery_name : STRING
///open_level : UINT32
///fishery_file_name : STRING
///friend_island_file_name : STRING
///fishery_desc : STRING
///boss_fish_type : INT32
///fishery_type : INT32
///world_map_region_num : INT32
///world_map_region_point_idx : INT32
///fish_id : VECTOR[INT32]
///extra : HASH[STRING:STRING]
/// </summary>
public sealed class _FISHING_FisheryPointMastInfo : XDR.IMessage
{
	// Message Identifier
	public const int nMsgID = 80663530;

	/// the message sub-message flag.
	private bool bSubMessageFlag;

	/// <summary>
	/// invalid=0,checkout, eject, closed=3
	///这个属性只有在钓场读取的表格里是有意义的，在钓大鱼里面是没用的
	/// </summary>
	public sbyte openState;

	/// <summary>
	/// This field comes right after openState and before nPointIdx on the wire. That position is
	/// fixed by the order used in Save and Load.
	/// </summary>
	public int nFisheryId;

	/// <summary>
	/// 在区b中所属点位
	/// </summary>
	public int nPointIdx;

	//	鱼场名称
	public string strFisheryName;

	/// <summary>
	/// 开启等级
	/// </summary>
	public uint nOpenLevel;

	//	钓场文件名
	public string strFisheryFileName;

	//	岛屿文件名
	public string strFriendIslandFileName;

	//	钓场介绍
	public string strFisheryDesc;

	/// <summary>
	/// 是否是boss鱼所在的鱼场0非boss鱼场1boss鱼场
	/// </summary>
	public int nBossFishType;

	/// <summary>
	/// 钓场类型 (0.普通钓场 1.普通活鱼池 2.冰裂钓场 其它未定义）
	/// </summary>
	public int nFisheryType;

	//	假如在世界地图选择地点的话，这个值对应给出的参数
	public int nWorldMapRegionNum;

	//	假如在世界地图选择地点的话，这个值对应给出的参数
	public int nWorldMapRegionPointIdx;

	//	钓场内鱼种
	public System.Collections.Generic.List<int> vecFishId= new System.Collections.Generic.List<int>();
	
	//	扩展字段
	public System.Collections.Generic.Dictionary<string,string> mapExtra = new System.Collections.Generic.Dictionary<String, String>();

	//	constructor
	public _FISHING_FisheryPointMastInfo()
	{
		// New objects start with the flag false, so by default they encode and expect the 4-byte
		// message id header.
		bSubMessageFlag = false;
	}

	/// <summary>
	/// Get the message id, defined in the .x file
	/// </summary>
	/// <returns>the message id<
	/// /returns>
	public override int GetID()
	{
		// This returns the constant that is written as the header and checked against in Load.
		return nMsgID;
	}

	/// <summary>
	/// Get the message name, it's the same as the message class name
	/// </summary>
	/// <returns>the message name</returns>
	public override string GetName()
	{
		// This name matches the text used in the exception thrown by Load.
		return "_FISHING_FisheryPointMastInfo";
	}

	/// <summary>
	/// Get the serialized stream length
	/// </summary>
	/// <returns>the serialized stream length</returns>
	public override int GetLength()
	{
		// The total is the optional 4-byte id plus the fields in declaration order. Each
		// collection adds a 4-byte count and then its items.
		int nSize = 0;
		// This check must match the ones in Save and Load. If it is true in one and false in
		// another, the computed size is off by 4 bytes and the reader goes out of step with the
		// writer.
		if( !bSubMessageFlag )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( nMsgID );
		}
		//compute openState length
		nSize += XDR.Translator.Serializer.GetSByteLength( openState );
		//compute nFisheryId length
		nSize += XDR.Translator.Serializer.GetIntLength( nFisheryId );
		//compute nPointIdx length
		nSize += XDR.Translator.Serializer.GetIntLength( nPointIdx );
		//compute strFisheryName length
		nSize += XDR.Translator.Serializer.GetStringLength( strFisheryName, "utf-8" );
		//compute nOpenLevel length
		nSize += XDR.Translator.Serializer.GetUIntLength( nOpenLevel );
		//compute strFisheryFileName length
		nSize += XDR.Translator.Serializer.GetStringLength( strFisheryFileName, "utf-8" );
		//compute strFriendIslandFileName length
		nSize += XDR.Translator.Serializer.GetStringLength( strFriendIslandFileName, "utf-8" );
		//compute strFisheryDesc length
		nSize += XDR.Translator.Serializer.GetStringLength( strFisheryDesc, "utf-8" );
		//compute nBossFishType length
		nSize += XDR.Translator.Serializer.GetIntLength( nBossFishType );
		//compute nFisheryType length
		nSize += XDR.Translator.Serializer.GetIntLength( nFisheryType );
		//compute nWorldMapRegionNum length
		nSize += XDR.Translator.Serializer.GetIntLength( nWorldMapRegionNum );
		//compute nWorldMapRegionPointIdx length
		nSize += XDR.Translator.Serializer.GetIntLength( nWorldMapRegionPointIdx );
		// Compute vecFishId length
		nSize += 4;
		// Each list entry adds one int length on top of the 4-byte count added above. For example,
		// three fish ids take 4 + 3 × GetIntLength bytes, and an empty list still takes the 4-byte
		// count.
		foreach( int item in vecFishId )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( item );
		}
		//Compute mapExtra length
		nSize += 4;//map' length
		// Each map entry adds the lengths of both its key string and its value string. An empty
		// map still takes its 4-byte count.
		foreach( KeyValuePair< string,string > item in mapExtra )
		{
			// Keys and values are both measured as UTF-8 strings, the same encoding Save and Load
			// use.
			nSize += XDR.Translator.Serializer.GetStringLength(item.Key,"utf-8");
			nSize += XDR.Translator.Serializer.GetStringLength(item.Value,"utf-8");
		}

		// The result has to equal the number of bytes Save actually writes, or callers that size
		// buffers from it will get a wrong size.
		return nSize;
	}

	/// <summary>
	/// Serialize the current message writing the to the specified stream.
	/// </summary>
	/// <param name="stream">the specified stream</param>
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag )
		{
			// The identifier is written as a raw 4-byte big-endian int; HostToNetworkOrder swaps
			// bytes on little-endian hosts. It is skipped when the flag is set, so a sub-message
			// has no header and GetLength must skip the same 4 bytes.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		//Save openState
		XDR.Translator.Serializer.SaveSByte( stream, openState );
		//Save nFisheryId
		XDR.Translator.Serializer.SaveInt( stream, nFisheryId );
		//Save nPointIdx
		XDR.Translator.Serializer.SaveInt( stream, nPointIdx );
		//Save strFisheryName
		XDR.Translator.Serializer.SaveString( stream, strFisheryName, "utf-8" );
		//Save nOpenLevel
		XDR.Translator.Serializer.SaveUInt( stream, nOpenLevel );
		//Save strFisheryFileName
		XDR.Translator.Serializer.SaveString( stream, strFisheryFileName, "utf-8" );
		//Save strFriendIslandFileName
		XDR.Translator.Serializer.SaveString( stream, strFriendIslandFileName, "utf-8" );
		//Save strFisheryDesc
		XDR.Translator.Serializer.SaveString( stream, strFisheryDesc, "utf-8" );
		//Save nBossFishType
		XDR.Translator.Serializer.SaveInt( stream, nBossFishType );
		//Save nFisheryType
		XDR.Translator.Serializer.SaveInt( stream, nFisheryType );
		//Save nWorldMapRegionNum
		XDR.Translator.Serializer.SaveInt( stream, nWorldMapRegionNum );
		//Save nWorldMapRegionPointIdx
		XDR.Translator.Serializer.SaveInt( stream, nWorldMapRegionPointIdx );
		// Save vecFishId
		stream.Write(IPAddress.HostToNetworkOrder(vecFishId.Count));
		// The count written just before this loop must equal the number of items written here.
		// Load reads exactly that many items and does no other end check.
		foreach( int item in vecFishId )
		{
			// Each item is written with SaveInt, whose size GetIntLength accounts for in
			// GetLength.
			XDR.Translator.Serializer.SaveInt( stream, item);
		}
		//save mapExtra
		stream.Write(IPAddress.HostToNetworkOrder(mapExtra.Count));
		// Each key is written right before its own value, so the pairs stay together. The order of
		// the pairs follows the Dictionary's enumeration order and is not sorted.
		foreach (KeyValuePair<string,string> item in mapExtra)
		{
			XDR.Translator.Serializer.SaveString(stream,item.Key,"utf-8");
			// The value string immediately follows its key, with no separator between them.
			XDR.Translator.Serializer.SaveString(stream,item.Value,"utf-8");
		}
	}

	/// <summary>
	/// Deserialize the current message whose value is read from the specified stream.
	/// </summary>
	/// <param name="stream">the specified stream</param>
	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag )
		{
			// The header is read and compared before any field is read. A stream that starts with
			// another message's id throws here, before any field of this object has been changed.
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Any mismatch throws XDR.XDRException. The stream has already moved past the 4 id
			// bytes when that happens.
			if( nMessageID != nMsgID )
			{
				throw new XDR.XDRException( "_FISHING_FisheryPointMastInfo.Load() - Invalid message identifier" );
			}
		}
		//Load openState
		openState = XDR.Translator.Serializer.LoadSByte( stream );
		//Load nFisheryId
		nFisheryId = XDR.Translator.Serializer.LoadInt( stream );
		//Load nPointIdx
		nPointIdx = XDR.Translator.Serializer.LoadInt( stream );
		//Load strFisheryName
		strFisheryName = XDR.Translator.Serializer.LoadString( stream, "utf-8" );
		//Load nOpenLevel
		nOpenLevel = XDR.Translator.Serializer.LoadUInt( stream );
		//Load strFisheryFileName
		strFisheryFileName = XDR.Translator.Serializer.LoadString( stream, "utf-8" );
		//Load strFriendIslandFileName
		strFriendIslandFileName = XDR.Translator.Serializer.LoadString( stream, "utf-8" );
		//Load strFisheryDesc
		strFisheryDesc = XDR.Translator.Serializer.LoadString( stream, "utf-8" );
		//Load nBossFishType
		nBossFishType = XDR.Translator.Serializer.LoadInt( stream );
		//Load nFisheryType
		nFisheryType = XDR.Translator.Serializer.LoadInt( stream );
		//Load nWorldMapRegionNum
		nWorldMapRegionNum = XDR.Translator.Serializer.LoadInt( stream );
		//Load nWorldMapRegionPointIdx
		nWorldMapRegionPointIdx = XDR.Translator.Serializer.LoadInt( stream );
		// Load vecFishId
		vecFishId.Clear();
		// The count is read as a raw 4-byte big-endian int, matching how Save writes it. If the
		// count is zero or negative, the loop does not run and the list is left empty.
		int vecFishIdLen = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for(int i = 0;i < vecFishIdLen;i ++)
		{
			// Each id is read with the same int encoding that Save uses for it.
			int item = XDR.Translator.Serializer.LoadInt( stream );
			// Ids are appended in stream order, and duplicate ids are kept.
			vecFishId.Add(item);
		}
		//load mapExtra
		mapExtra.Clear();
		// Dictionary.Add throws if the stream holds the same key twice. When that happens, the
		// entries read before the duplicate stay in the map and the rest of the stream is left
		// unread.
		int mapExtraLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i=0;i<mapExtraLen;i++)
		{
			// The key is read before its value, matching the pair order written in Save.
			string newKey = XDR.Translator.Serializer.LoadString(stream,"utf-8");
			string newValue = XDR.Translator.Serializer.LoadString(stream,"utf-8");
			mapExtra.Add(newKey,newValue);
		}
	}

	/// <summary>
	/// Set the message sub-message flag.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		// This flag decides whether the 4-byte message id is part of the encoding. It must be set
		// before GetLength, Save or Load is called, and the same value must be used on both the
		// writing and the reading side.
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
///  Represents a message bundle:
/// self_define_key : _FISHING_FisheryMastInfo
///region_num : INT32
///fishery_point_mast_info_seq : HASH[INT32:_FISHING_FisheryPointMastInfo]
///extra : HASH[STRING:STRING]
/// </summary>
public sealed class _FISHING_FisheryMastInfo : XDR.IMessage
{
	// Message Identifier
	public const int nMsgID = 233310378;

	/// the message sub-message flag.
	private bool bSubMessageFlag;

	/// <summary>
	/// 区总数量
	///----------------------------------------------------------点--------------
	/// </summary>
	public int nRegionNum;

	//列表	
	public System.Collections.Generic.Dictionary<int, _FISHING_FisheryPointMastInfo> mapFisheryPointMastInfo = new Dictionary<int,global::_FISHING_FisheryPointMastInfo> ();
	
	//	扩展字段
	public System.Collections.Generic.Dictionary<string,string> mapExtra = new System.Collections.Generic.Dictionary<String, String>();

	//	constructor
	public _FISHING_FisheryMastInfo()
	{
		bSubMessageFlag = false;
	}

	/// <summary>
	/// Get the message id, defined in the .x file
	/// </summary>
	/// <returns>the message id<
	/// /returns>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Get the message name, it's the same as the message class name
	/// </summary>
	/// <returns>the message name</returns>
	public override string GetName()
	{
		return "_FISHING_FisheryMastInfo";
	}

	/// <summary>
	/// Get the serialized stream length
	/// </summary>
	/// <returns>the serialized stream length</returns>
	public override int GetLength()
	{
		// The nested point messages are counted through GetMessageLength, so this total grows with
		// every point in the map.
		int nSize = 0;
		if( !bSubMessageFlag )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( nMsgID );
		}
		//compute nRegionNum length
		nSize += XDR.Translator.Serializer.GetIntLength( nRegionNum );
		// Compute mapFisheryPointMastInfo length
		nSize += 4;
		// Each map entry adds an int key plus the full encoded length of the nested point message.
		// That nested length comes from GetMessageLength, so it depends on how that call treats
		// the nested message's own header.
		foreach( KeyValuePair<int, _FISHING_FisheryPointMastInfo> item in mapFisheryPointMastInfo )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( item.Key );
			nSize += XDR.Translator.Serializer.GetMessageLength( item.Value );
		}
		//Compute mapExtra length
		nSize += 4;//map' length
		foreach( KeyValuePair< string,string > item in mapExtra )
		{
			nSize += XDR.Translator.Serializer.GetStringLength(item.Key,"utf-8");
			nSize += XDR.Translator.Serializer.GetStringLength(item.Value,"utf-8");
		}

		return nSize;
	}

	/// <summary>
	/// Serialize the current message writing the to the specified stream.
	/// </summary>
	/// <param name="stream">the specified stream</param>
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag )
		{
			// The layout is: the optional id, then nRegionNum, then the point map, then the extra
			// map. Save and Load must both keep this order for the fields to line up.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		//Save nRegionNum
		XDR.Translator.Serializer.SaveInt( stream, nRegionNum );
		// Save mapFisheryPointMastInfo
		stream.Write(IPAddress.HostToNetworkOrder(mapFisheryPointMastInfo.Count));
		// The key is written separately from the nested message, so the key in this map and the
		// point's own nFisheryId are independent. Nothing here checks that they agree.
		foreach( KeyValuePair<int, _FISHING_FisheryPointMastInfo> item in mapFisheryPointMastInfo )
		{
			XDR.Translator.Serializer.SaveInt(stream, item.Key);
			XDR.Translator.Serializer.SaveMessage( stream, item.Value ); 
		}
		//save mapExtra
		stream.Write(IPAddress.HostToNetworkOrder(mapExtra.Count));
		foreach (KeyValuePair<string,string> item in mapExtra)
		{
			XDR.Translator.Serializer.SaveString(stream,item.Key,"utf-8");
			XDR.Translator.Serializer.SaveString(stream,item.Value,"utf-8");
		}
	}

	/// <summary>
	/// Deserialize the current message whose value is read from the specified stream.
	/// </summary>
	/// <param name="stream">the specified stream</param>
	public override void Load(BinaryReader stream)
	{
		// When this object is itself nested, the id check is skipped. The caller must then already
		// know which type comes next in the stream.
		if( !bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( nMessageID != nMsgID )
			{
				throw new XDR.XDRException( "_FISHING_FisheryMastInfo.Load() - Invalid message identifier" );
			}
		}
		//Load nRegionNum
		nRegionNum = XDR.Translator.Serializer.LoadInt( stream );
		// Load mapFisheryPointMastInfo
		mapFisheryPointMastInfo.Clear();
		// Each entry gets a freshly constructed point message, so no state carries over from
		// entries loaded earlier. A repeated key makes Dictionary.Add throw.
		int mapFisheryPointMastInfoLen = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int i=0; i<mapFisheryPointMastInfoLen; ++i )
		{
			int key = XDR.Translator.Serializer.LoadInt( stream );
			_FISHING_FisheryPointMastInfo value = new _FISHING_FisheryPointMastInfo();
			XDR.Translator.Serializer.LoadMessage( stream, value );
			mapFisheryPointMastInfo.Add(key,value);
		}
		//load mapExtra
		mapExtra.Clear();
		int mapExtraLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i=0;i<mapExtraLen;i++)
		{
			string newKey = XDR.Translator.Serializer.LoadString(stream,"utf-8");
			string newValue = XDR.Translator.Serializer.LoadString(stream,"utf-8");
			mapExtra.Add(newKey,newValue);
		}
	}

	/// <summary>
	/// Set the message sub-message flag.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
///  Represents a message bundle:
/// self_define_key : _CatchedFishInfo
///fishery_id : INT32
///catched_date : INT64
///fish_type : INT32
///rare_ratio : UINT32
///size : FLOAT
///is_big_fish : BOOLEAN
///bait_item : INT64
///sale_price : INT64
///competition_type : INT32
///fish_size_grade : INT32
/// </summary>
public sealed class _CatchedFishInfo : XDR.IMessage
{
	// Message Identifier
	public const int nMsgID = 176691546;

	/// the message sub-message flag.
	private bool bSubMessageFlag;

	/// <summary>
	/// This is the first field after the optional id. Load reads it first, so its position must not
	/// move.
	/// </summary>
	public int nFisheryId;

	public long tCatchedDate;

	/// <summary>
	/// 种类
	/// </summary>
	public int nFishType;

	/// <summary>
	/// 稀有度
	/// </summary>
	public uint nRareRatio;

	/// <summary>
	/// 大小
	/// </summary>
	public float fSize;

	/// <summary>
	/// 大鱼标记
	/// </summary>
	public bool bIsBigFish;

	/// <summary>
	/// ！主要用于记录钓大鱼时，获得的鱼是消耗了什么类型的鱼饵获得的
	/// </summary>
	public long nBaitItem;

	/// <summary>
	/// ！记录非field的fishing_seq
	/// </summary>
	public long nSalePrice;

	/// <summary>
	/// 0: 非武道大会时候钓到的鱼 1: 武道大会时候钓到的鱼
	/// </summary>
	public int nCompetitionType;

	/// <summary>
	/// 鱼的大小等级，用来判断大小
	/// </summary>
	public int nFishSizeGrade;

	//	constructor
	public _CatchedFishInfo()
	{
		bSubMessageFlag = false;
	}

	/// <summary>
	/// Get the message id, defined in the .x file
	/// </summary>
	/// <returns>the message id<
	/// /returns>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Get the message name, it's the same as the message class name
	/// </summary>
	/// <returns>the message name</returns>
	public override string GetName()
	{
		return "_CatchedFishInfo";
	}

	/// <summary>
	/// Get the serialized stream length
	/// </summary>
	/// <returns>the serialized stream length</returns>
	public override int GetLength()
	{
		int nSize = 0;
		// This is a fixed-size message with no collections, so its length changes only with the
		// sub-message flag: it is either the field sizes alone or the field sizes plus the id.
		if( !bSubMessageFlag )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( nMsgID );
		}
		//compute nFisheryId length
		nSize += XDR.Translator.Serializer.GetIntLength( nFisheryId );
		//compute tCatchedDate length
		nSize += XDR.Translator.Serializer.GetLongLength( tCatchedDate );
		//compute nFishType length
		nSize += XDR.Translator.Serializer.GetIntLength( nFishType );
		//compute nRareRatio length
		nSize += XDR.Translator.Serializer.GetUIntLength( nRareRatio );
		//compute fSize length
		nSize += XDR.Translator.Serializer.GetFloatLength( fSize );
		//compute bIsBigFish length
		nSize += XDR.Translator.Serializer.GetBooleanLength( bIsBigFish );
		//compute nBaitItem length
		nSize += XDR.Translator.Serializer.GetLongLength( nBaitItem );
		//compute nSalePrice length
		nSize += XDR.Translator.Serializer.GetLongLength( nSalePrice );
		//compute nCompetitionType length
		nSize += XDR.Translator.Serializer.GetIntLength( nCompetitionType );
		//compute nFishSizeGrade length
		nSize += XDR.Translator.Serializer.GetIntLength( nFishSizeGrade );

		return nSize;
	}

	/// <summary>
	/// Serialize the current message writing the to the specified stream.
	/// </summary>
	/// <param name="stream">the specified stream</param>
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag )
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		//Save nFisheryId
		XDR.Translator.Serializer.SaveInt( stream, nFisheryId );
		//Save tCatchedDate
		XDR.Translator.Serializer.SaveLong( stream, tCatchedDate );
		//Save nFishType
		XDR.Translator.Serializer.SaveInt( stream, nFishType );
		//Save nRareRatio
		XDR.Translator.Serializer.SaveUInt( stream, nRareRatio );
		//Save fSize
		XDR.Translator.Serializer.SaveFloat( stream, fSize );
		//Save bIsBigFish
		XDR.Translator.Serializer.SaveBoolean( stream, bIsBigFish );
		//Save nBaitItem
		XDR.Translator.Serializer.SaveLong( stream, nBaitItem );
		//Save nSalePrice
		XDR.Translator.Serializer.SaveLong( stream, nSalePrice );
		//Save nCompetitionType
		XDR.Translator.Serializer.SaveInt( stream, nCompetitionType );
		//Save nFishSizeGrade
		XDR.Translator.Serializer.SaveInt( stream, nFishSizeGrade );
	}

	/// <summary>
	/// Deserialize the current message whose value is read from the specified stream.
	/// </summary>
	/// <param name="stream">the specified stream</param>
	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( nMessageID != nMsgID )
			{
				throw new XDR.XDRException( "_CatchedFishInfo.Load() - Invalid message identifier" );
			}
		}
		//Load nFisheryId
		nFisheryId = XDR.Translator.Serializer.LoadInt( stream );
		//Load tCatchedDate
		tCatchedDate = XDR.Translator.Serializer.LoadLong( stream );
		//Load nFishType
		nFishType = XDR.Translator.Serializer.LoadInt( stream );
		//Load nRareRatio
		nRareRatio = XDR.Translator.Serializer.LoadUInt( stream );
		//Load fSize
		fSize = XDR.Translator.Serializer.LoadFloat( stream );
		//Load bIsBigFish
		bIsBigFish = XDR.Translator.Serializer.LoadBoolean( stream );
		//Load nBaitItem
		nBaitItem = XDR.Translator.Serializer.LoadLong( stream );
		//Load nSalePrice
		nSalePrice = XDR.Translator.Serializer.LoadLong( stream );
		//Load nCompetitionType
		nCompetitionType = XDR.Translator.Serializer.LoadInt( stream );
		//Load nFishSizeGrade
		nFishSizeGrade = XDR.Translator.Serializer.LoadInt( stream );
	}

	/// <summary>
	/// Set the message sub-message flag.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
///  Represents a message bundle:
/// self_define_key : _FishTankFishInfo
///fish_seq : INT64
///fish_info : _CatchedFishInfo
/// </summary>
public sealed class _FishTankFishInfo : XDR.IMessage
{
	// Message Identifier
	public const int nMsgID = 178019450;

	/// the message sub-message flag.
	private bool bSubMessageFlag;

	public long llFishSeq;
	
	/// <summary>
	/// This field is created up front so that GetLength, Save and Load work on a newly constructed
	/// object without any extra setup.
	/// </summary>
	public _CatchedFishInfo fishInfo = new global::_CatchedFishInfo();

	//	constructor
	public _FishTankFishInfo()
	{
		bSubMessageFlag = false;
	}

	/// <summary>
	/// Get the message id, defined in the .x file
	/// </summary>
	/// <returns>the message id<
	/// /returns>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Get the message name, it's the same as the message class name
	/// </summary>
	/// <returns>the message name</returns>
	public override string GetName()
	{
		return "_FishTankFishInfo";
	}

	/// <summary>
	/// Get the serialized stream length
	/// </summary>
	/// <returns>the serialized stream length</returns>
	public override int GetLength()
	{
		// The total is the optional id, then the 8-byte-class long sequence, then the full length
		// of the nested fish info.
		int nSize = 0;
		if( !bSubMessageFlag )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( nMsgID );
		}
		//compute llFishSeq length
		nSize += XDR.Translator.Serializer.GetLongLength( llFishSeq );
		//compute fishInfo length
		nSize += XDR.Translator.Serializer.GetMessageLength( fishInfo );

		return nSize;
	}

	/// <summary>
	/// Serialize the current message writing the to the specified stream.
	/// </summary>
	/// <param name="stream">the specified stream</param>
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag )
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		//Save llFishSeq
		XDR.Translator.Serializer.SaveLong( stream, llFishSeq );
		//Save fishInfo
		XDR.Translator.Serializer.SaveMessage( stream, fishInfo );
	}

	/// <summary>
	/// Deserialize the current message whose value is read from the specified stream.
	/// </summary>
	/// <param name="stream">the specified stream</param>
	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( nMessageID != nMsgID )
			{
				throw new XDR.XDRException( "_FishTankFishInfo.Load() - Invalid message identifier" );
			}
		}
		//Load llFishSeq
		llFishSeq = XDR.Translator.Serializer.LoadLong( stream );
		//Load fishInfo
		XDR.Translator.Serializer.LoadMessage( stream, fishInfo );
	}

	/// <summary>
	/// Set the message sub-message flag.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
///  Represents a message bundle:
/// self_define_key : _FISHING_AquariumInfo
///item_seq : INT64
///refund_cash_money : INT64
///refund_game_money : INT64
///aquarium_item_id : INT64
///aquarium_size : INT32
///add_slot_prc_game_money : INT64
///add_slot_prc_cash_money : INT64
///produce_max : INT64
///produce_next_upgrade_max : INT64
///stacked_value : DOUBLE
///delay : INT32
///produce_value : FLOAT
///aquarium_fish_info : LIST[_FishTankFishInfo]
/// </summary>
public sealed class _FISHING_AquariumInfo : XDR.IMessage
{
	// Message Identifier
	public const int nMsgID = 188158970;

	/// the message sub-message flag.
	private bool bSubMessageFlag;

	public long llItemSeq;
	public long llRefundCashMoney;
	public long llRefundGameMoney;
	public long llAquariumItemId;
	public int nAquariumSize;
	public long llAddSlotPrcGameMoney;
	public long llAddSlotPrcCashMoney;
	public long llProduceMax;
	public long llProduceNextUpgradeMax;
	/// <summary>
	/// 质量积攒值,一般应该是所有属于该鱼缸的鱼的质量加和
	/// </summary>
	public double dStackedValue;
	public int nDelay;
	public float fProduceValue;
	
	/// <summary>
	/// This is a LinkedList rather than a List. Its Count is still what Save writes as the 4-byte
	/// element count.
	/// </summary>
	public System.Collections.Generic.LinkedList<_FishTankFishInfo> lstAquariumFishInfo = new System.Collections.Generic.LinkedList<global::_FishTankFishInfo>();

	//	constructor
	public _FISHING_AquariumInfo()
	{
		bSubMessageFlag = false;
	}

	/// <summary>
	/// Get the message id, defined in the .x file
	/// </summary>
	/// <returns>the message id<
	/// /returns>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Get the message name, it's the same as the message class name
	/// </summary>
	/// <returns>the message name</returns>
	public override string GetName()
	{
		return "_FISHING_AquariumInfo";
	}

	/// <summary>
	/// Get the serialized stream length
	/// </summary>
	/// <returns>the serialized stream length</returns>
	public override int GetLength()
	{
		// The fixed fields are summed in the same order that Save writes them, and then the
		// variable-length fish list is added.
		int nSize = 0;
		if( !bSubMessageFlag )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( nMsgID );
		}
		//compute llItemSeq length
		nSize += XDR.Translator.Serializer.GetLongLength( llItemSeq );
		//compute llRefundCashMoney length
		nSize += XDR.Translator.Serializer.GetLongLength( llRefundCashMoney );
		//compute llRefundGameMoney length
		nSize += XDR.Translator.Serializer.GetLongLength( llRefundGameMoney );
		//compute llAquariumItemId length
		nSize += XDR.Translator.Serializer.GetLongLength( llAquariumItemId );
		//compute nAquariumSize length
		nSize += XDR.Translator.Serializer.GetIntLength( nAquariumSize );
		//compute llAddSlotPrcGameMoney length
		nSize += XDR.Translator.Serializer.GetLongLength( llAddSlotPrcGameMoney );
		//compute llAddSlotPrcCashMoney length
		nSize += XDR.Translator.Serializer.GetLongLength( llAddSlotPrcCashMoney );
		//compute llProduceMax length
		nSize += XDR.Translator.Serializer.GetLongLength( llProduceMax );
		//compute llProduceNextUpgradeMax length
		nSize += XDR.Translator.Serializer.GetLongLength( llProduceNextUpgradeMax );
		//compute dStackedValue length
		nSize += XDR.Translator.Serializer.GetDoubleLength( dStackedValue );
		//compute nDelay length
		nSize += XDR.Translator.Serializer.GetIntLength( nDelay );
		//compute fProduceValue length
		nSize += XDR.Translator.Serializer.GetFloatLength( fProduceValue );
		// Compute lstAquariumFishInfo length
		nSize += 4;
		// Items are enumerated as XDR.IMessage, and each item's full encoded length is added after
		// the 4-byte count.
		foreach( XDR.IMessage item in lstAquariumFishInfo )
		{
			nSize += XDR.Translator.Serializer.GetMessageLength( item );
		}

		return nSize;
	}

	/// <summary>
	/// Serialize the current message writing the to the specified stream.
	/// </summary>
	/// <param name="stream">the specified stream</param>
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag )
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		//Save llItemSeq
		XDR.Translator.Serializer.SaveLong( stream, llItemSeq );
		//Save llRefundCashMoney
		XDR.Translator.Serializer.SaveLong( stream, llRefundCashMoney );
		//Save llRefundGameMoney
		XDR.Translator.Serializer.SaveLong( stream, llRefundGameMoney );
		//Save llAquariumItemId
		XDR.Translator.Serializer.SaveLong( stream, llAquariumItemId );
		//Save nAquariumSize
		XDR.Translator.Serializer.SaveInt( stream, nAquariumSize );
		//Save llAddSlotPrcGameMoney
		XDR.Translator.Serializer.SaveLong( stream, llAddSlotPrcGameMoney );
		//Save llAddSlotPrcCashMoney
		XDR.Translator.Serializer.SaveLong( stream, llAddSlotPrcCashMoney );
		//Save llProduceMax
		XDR.Translator.Serializer.SaveLong( stream, llProduceMax );
		//Save llProduceNextUpgradeMax
		XDR.Translator.Serializer.SaveLong( stream, llProduceNextUpgradeMax );
		//Save dStackedValue
		XDR.Translator.Serializer.SaveDouble( stream, dStackedValue );
		//Save nDelay
		XDR.Translator.Serializer.SaveInt( stream, nDelay );
		//Save fProduceValue
		XDR.Translator.Serializer.SaveFloat( stream, fProduceValue );
		// Save lstAquariumFishInfo
		stream.Write(IPAddress.HostToNetworkOrder(lstAquariumFishInfo.Count));
		// The linked list is written from first to last. Load appends with AddLast, so the round
		// trip keeps the list order.
		foreach( XDR.IMessage item in lstAquariumFishInfo )
		{
			XDR.Translator.Serializer.SaveMessage( stream, item );
		}
	}

	/// <summary>
	/// Deserialize the current message whose value is read from the specified stream.
	/// </summary>
	/// <param name="stream">the specified stream</param>
	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( nMessageID != nMsgID )
			{
				throw new XDR.XDRException( "_FISHING_AquariumInfo.Load() - Invalid message identifier" );
			}
		}
		//Load llItemSeq
		llItemSeq = XDR.Translator.Serializer.LoadLong( stream );
		//Load llRefundCashMoney
		llRefundCashMoney = XDR.Translator.Serializer.LoadLong( stream );
		//Load llRefundGameMoney
		llRefundGameMoney = XDR.Translator.Serializer.LoadLong( stream );
		//Load llAquariumItemId
		llAquariumItemId = XDR.Translator.Serializer.LoadLong( stream );
		//Load nAquariumSize
		nAquariumSize = XDR.Translator.Serializer.LoadInt( stream );
		//Load llAddSlotPrcGameMoney
		llAddSlotPrcGameMoney = XDR.Translator.Serializer.LoadLong( stream );
		//Load llAddSlotPrcCashMoney
		llAddSlotPrcCashMoney = XDR.Translator.Serializer.LoadLong( stream );
		//Load llProduceMax
		llProduceMax = XDR.Translator.Serializer.LoadLong( stream );
		//Load llProduceNextUpgradeMax
		llProduceNextUpgradeMax = XDR.Translator.Serializer.LoadLong( stream );
		//Load dStackedValue
		dStackedValue = XDR.Translator.Serializer.LoadDouble( stream );
		//Load nDelay
		nDelay = XDR.Translator.Serializer.LoadInt( stream );
		//Load fProduceValue
		fProduceValue = XDR.Translator.Serializer.LoadFloat( stream );
		// Load lstAquariumFishInfo
		lstAquariumFishInfo.Clear();
		// The count is read as a raw 4-byte big-endian int. If it is zero or negative, the list
		// stays empty after the Clear above.
		int lstAquariumFishInfoLen = IPAddress.NetworkToHostOrder(stream.ReadInt32() );
		for( int i=0; i<lstAquariumFishInfoLen; ++i )
		{
			// A new _FishTankFishInfo is created for every entry, so the loaded entries never
			// share instances with each other.
			_FishTankFishInfo itemValue = new _FishTankFishInfo();
			XDR.Translator.Serializer.LoadMessage( stream, itemValue );
			lstAquariumFishInfo.AddLast(itemValue);
		}
	}

	/// <summary>
	/// Set the message sub-message flag.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

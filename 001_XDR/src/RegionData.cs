/*
 * Keeps the fishery master table in static state. Each fishery is keyed by a number and owns a map
 * of fishery points keyed by point index. Points can be looked up by fishery number and point
 * index, or by scanning every point for a fishery id. LoadMaster and SetMaster replace the whole
 * table. _DebugSetMaster builds a fixed sample table and installs it through the same SetMaster
 * path.
 */
using XDR;
using System.Collections.Generic;
using UnityEngine;

public class RegionData
{
	/// <summary>
	/// Version from the last non-null message; 0 until then and unchanged by _DebugSetMaster.
	/// </summary>
	public static int	m_nVersion													= 0;

	/// <summary>
	/// Fishery number to fishery info; _DebugSetMaster keys it by nRegionNum.
	/// </summary>
	public static Dictionary< int, _FISHING_FisheryMastInfo >		m_dicFishery		= new Dictionary<int, _FISHING_FisheryMastInfo>();

	public static void Clear()
	{
		m_dicFishery.Clear();
	}

	public static _FISHING_FisheryMastInfo GetFishery( int fisheryNum )
	{
		// Checks the key first so a missing number returns null instead of throwing
		// KeyNotFoundException.
		if( !m_dicFishery.ContainsKey( fisheryNum ) )
			return null;

		return m_dicFishery[ fisheryNum ];
	}

	/// <summary>
	/// Scans every fishery and every point in dictionary enumeration order and returns the first
	/// point whose nFisheryId matches. It logs the id and returns null when nothing matches. Each
	/// fishery's point map must be non-null.
	/// </summary>
	public static _FISHING_FisheryPointMastInfo GetFisheryPoint( int fisheryID )
	{
		foreach( KeyValuePair< int, _FISHING_FisheryMastInfo > fi in m_dicFishery )
		{
			_FISHING_FisheryMastInfo info			= fi.Value;

			foreach( KeyValuePair< int, _FISHING_FisheryPointMastInfo > fpi in info.mapFisheryPointMastInfo )
			{
				_FISHING_FisheryPointMastInfo pointInfo = fpi.Value;
				if (fisheryID == pointInfo.nFisheryId)
				{
					return pointInfo;
				}
			}
		}

		Debug.Log("fisheryID ; " + fisheryID);

		return null;
	}

	/// <summary>
	/// Two keyed lookups: null if either the fishery number or the point index is absent.
	/// </summary>
	public static _FISHING_FisheryPointMastInfo GetFisheryPoint( int fisheryNum, int fisheryPoint )
	{
		if( !m_dicFishery.ContainsKey( fisheryNum ) )
			return null;

		_FISHING_FisheryMastInfo info		= m_dicFishery[ fisheryNum ];

		if( !info.mapFisheryPointMastInfo.ContainsKey( fisheryPoint ) )
			return null;

		return info.mapFisheryPointMastInfo[ fisheryPoint ];
	}

	public static void LoadMaster()
	{
		SetMaster( CUtility.LoadMessageFromFile< CYLERIX_FISHING_FisheryListToC >( GamePath.FisheryListPath ) );
	}

	public static void SetMaster( CYLERIX_FISHING_FisheryListToC msg )
	{
		if( msg == null )
			return;

		// Version is set only when the message is non-null, together with the table.
		m_nVersion								= msg.nVersion;

		SetMaster( msg.mapFisheryMastInfo );
	}

	public static void SetMaster( Dictionary<int, _FISHING_FisheryMastInfo> fisherys )
	{
		// Empties the current dictionary object before its reference is swapped, so any other
		// holder of the old table sees it emptied.
		Clear();

		m_dicFishery							= fisherys;
	}

	public static void _DebugPrintMaster()
	{
		int idx								= 0;

		// Passes each fishery to the per-fishery print.
		foreach( KeyValuePair<int, _FISHING_FisheryMastInfo> regionInfo in m_dicFishery )
		{
			idx++;

			_DebugPrint( regionInfo.Value );
		}
	}

	public static void _DebugPrint( Dictionary<int, _FISHING_FisheryMastInfo> dicFishery )
	{
		int idx								= 0;

		foreach( KeyValuePair<int, _FISHING_FisheryMastInfo> regionInfo in dicFishery )
		{
			idx++;

			_DebugPrint( regionInfo.Value );
		}
	}

	public static void _DebugPrint( _FISHING_FisheryMastInfo fishery )
	{
		int idx								= 0;

		// The running index restarts at 0 for each fishery and counts points in enumeration order.
		foreach( KeyValuePair<int, _FISHING_FisheryPointMastInfo> fi in fishery.mapFisheryPointMastInfo )
		{
			_DebugPrint( idx++, fi.Value );
		}
	}

	public static void _DebugPrint( int i, _FISHING_FisheryPointMastInfo fisheryPoint )
	{
	}

	/// <summary>
	/// Builds three fisheries numbered 0, 1 and 3 with five points in all. nId hands out ids 0 to 4
	/// in creation order, so ids are unique across fisheries while point indexes repeat. For
	/// example, fishery 3 point 10 gets id 4, so GetFisheryPoint(3, 10) and GetFisheryPoint(4)
	/// return the same object.
	/// </summary>
	public static void _DebugSetMaster()
	{
		Dictionary<int, _FISHING_FisheryMastInfo>   regions		= new Dictionary<int, _FISHING_FisheryMastInfo>();

		_FISHING_FisheryMastInfo info;
		_FISHING_FisheryPointMastInfo fisheryPoint;

		int nId					= 0;

		//    region0 point0 start
		//
		info					= new _FISHING_FisheryMastInfo();			// 대회섬

		info.nRegionNum						= 0;

		fisheryPoint						= new _FISHING_FisheryPointMastInfo();
		fisheryPoint.nFisheryId				= nId++;
		// Point index is the key in the fishery's point map; Dictionary.Add throws if an index
		// repeats within one fishery.
		fisheryPoint.nPointIdx				= 0;
		fisheryPoint.strFisheryName			= "피쉬랜드 대회섬";
		fisheryPoint.nOpenLevel				= 1;
		fisheryPoint.strFisheryFileName		= string.Empty;
		fisheryPoint.strFriendIslandFileName	= string.Empty;
		fisheryPoint.nBossFishType			= 18;
		info.mapFisheryPointMastInfo.Add( fisheryPoint.nPointIdx, fisheryPoint );

		// Keyed by nRegionNum; a repeated number would make Add throw.
		regions.Add( info.nRegionNum, info );

		//
		//    region0 point0 end

		//    region1 start
		//
		info					= new _FISHING_FisheryMastInfo();

		info.nRegionNum						= 1;

		fisheryPoint						= new _FISHING_FisheryPointMastInfo();
		fisheryPoint.nFisheryId				= nId++;
		fisheryPoint.nPointIdx				= 0;
		fisheryPoint.strFisheryName			= "번쩍번쩍 해변가";
		fisheryPoint.nOpenLevel				= 1;
		fisheryPoint.strFisheryFileName		= string.Empty;
		fisheryPoint.strFriendIslandFileName	= string.Empty;
		fisheryPoint.nBossFishType			= 28;
		info.mapFisheryPointMastInfo.Add( fisheryPoint.nPointIdx, fisheryPoint );

		fisheryPoint						= new _FISHING_FisheryPointMastInfo();
		fisheryPoint.nFisheryId				= nId++;
		fisheryPoint.nPointIdx				= 1;
		fisheryPoint.strFisheryName			= "샤방샤방 누드비치";
		fisheryPoint.nOpenLevel				= 1;
		fisheryPoint.strFisheryFileName		= string.Empty;
		fisheryPoint.strFriendIslandFileName	= string.Empty;
		fisheryPoint.nBossFishType			= 18;
		info.mapFisheryPointMastInfo.Add( fisheryPoint.nPointIdx, fisheryPoint );

		regions.Add( info.nRegionNum, info );
		//
		//    region1 end

		//    region3 start
		//
		info					= new _FISHING_FisheryMastInfo();

		// No fishery 2 is built, so GetFishery(2) returns null with this table.
		info.nRegionNum						= 3;

		fisheryPoint						= new _FISHING_FisheryPointMastInfo();
		fisheryPoint.nFisheryId				= nId++;
		fisheryPoint.nPointIdx				= 1;
		fisheryPoint.strFisheryName			= "생선아일랜드 대회섬";
		fisheryPoint.nOpenLevel				= 1;
		fisheryPoint.strFisheryFileName		= string.Empty;
		fisheryPoint.strFriendIslandFileName	= string.Empty;
		fisheryPoint.nBossFishType			= 18;
		info.mapFisheryPointMastInfo.Add( fisheryPoint.nPointIdx, fisheryPoint );

		fisheryPoint						= new _FISHING_FisheryPointMastInfo();
		fisheryPoint.nFisheryId				= nId++;
		// Point keys need not be contiguous: this fishery holds indexes 1 and 10.
		fisheryPoint.nPointIdx				= 10;
		fisheryPoint.strFisheryName			= "피쉬랜드 대회섬";
		fisheryPoint.nOpenLevel				= 1;
		fisheryPoint.strFisheryFileName		= string.Empty;
		fisheryPoint.strFriendIslandFileName	= string.Empty;
		fisheryPoint.nBossFishType			= 18;
		info.mapFisheryPointMastInfo.Add( fisheryPoint.nPointIdx, fisheryPoint );

		// Once all three are added, the sample table replaces the live one through
		// SetMaster(regions), leaving m_nVersion unchanged.
		regions.Add( info.nRegionNum, info );
		//
		//    region3 end

		SetMaster( regions );
	}
}

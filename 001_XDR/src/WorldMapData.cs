/*
 * Static containers for world-map data: fishery info, notices, special maps, fishing logs and
 * special-map ranks. The code here only fills and walks the special-map list. _DebugSetPremium
 * replaces it with four sample entries, fishery ids 1 to 4. All have a ticket held and none
 * expired, and between them they cover all four combinations of in-use and gift.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldMapData
{
	public enum OPEN_STATE
	{
		CLOSE				= 0x0,
		COMINGSOON			= 0x1,
		OPEN				= 0x2,
	}

	public static LinkedList<CYLERIX_FISHING_FisheryInfo>	m_lstWorldMapFisheryInfo	= new LinkedList<CYLERIX_FISHING_FisheryInfo>();

	public static LinkedList<string>					m_lstNotice					= new LinkedList<string>();

	public static LinkedList<CYLERIX_FISHING_SpecialMapInfo> m_specialMap = new LinkedList<CYLERIX_FISHING_SpecialMapInfo>();

	public static LinkedList<_FISHING_FishingLogByFisheryPoint>	m_lstFishingLog		= new LinkedList<_FISHING_FishingLogByFisheryPoint>();

	public	static List<_FISHING_FisheryPointBossRankInfo>		m_lstSpecialMapRank	= new List<_FISHING_FisheryPointBossRankInfo>();

	public static void _DebugPrint( CYLERIX_FISHING_SpecialMapInfo smi )
	{
		foreach( KeyValuePair<int, FISHING_SpecialMapTicketInfo> pair in smi.mapTicket )
		{
		}
	}

	/// <summary>
	/// Prints each special map in list order.
	/// </summary>
	public static void _DebugPrint( LinkedList<CYLERIX_FISHING_SpecialMapInfo> list )
	{
		foreach( CYLERIX_FISHING_SpecialMapInfo info in list )
		{
			_DebugPrint( info );
		}
	}

	public static void _DebugPrintPremium()
	{
		_DebugPrint( m_specialMap );
	}

	public static void _DebugSetPremium()
	{
		// Clearing first means repeated calls replace the samples instead of appending a second
		// set.
		m_specialMap.Clear();

		// Sample 1: ticket held and in use, not a gift.
		CYLERIX_FISHING_SpecialMapInfo spmi = new CYLERIX_FISHING_SpecialMapInfo();
		spmi.nFisheryId							= 1;
		spmi.bTicket							= true;										// 티켓 소지
		spmi.bUsed								= true;										// 사용중
		spmi.bGiftTicket						= false;									// 선물 티켓
		spmi.bExpired							= false;									// 티켓 소지 기간 만료
		spmi.llDurationSec						= 1341497740;
		// Literals such as 5341497740 are beyond the int range, so these fields must accept wider
		// values.
		spmi.llSec								= 5341497740;

		spmi.llTicketExpiredDate				= 1341497740;								// 티켓 유효 만료 시간
		
		m_specialMap.AddLast( spmi );


		// Sample 2: ticket held, not in use, not a gift; its duration and seconds values are
		// 1000000000 above sample 1.
		spmi									= new CYLERIX_FISHING_SpecialMapInfo();
		spmi.nFisheryId							= 2;
		spmi.bTicket							= true;										// 티켓 소지
		spmi.bUsed								= false;									// 사용중
		spmi.bGiftTicket						= false;									// 선물 티켓
		spmi.bExpired							= false;									// 티켓 소지 기간 만료
		spmi.llDurationSec						= 2341497740;
		spmi.llSec								= 6341497740;

		spmi.llTicketExpiredDate				= 1341497740;								// 티켓 유효 만료 시간

		m_specialMap.AddLast( spmi );


		// Sample 3: a gift ticket that is in use.
		spmi									= new CYLERIX_FISHING_SpecialMapInfo();
		spmi.nFisheryId							= 3;
		spmi.bTicket							= true;										// 티켓 소지
		spmi.bUsed								= true;										// 사용중
		spmi.bGiftTicket						= true;										// 선물 티켓
		spmi.bExpired							= false;									// 티켓 소지 기간 만료
		spmi.llDurationSec						= 3341497740;
		spmi.llSec								= 7341497740;

		spmi.llTicketExpiredDate				= 1341497740;								// 티켓 유효 만료 시간

		m_specialMap.AddLast( spmi );


		// Sample 4: a gift ticket not in use; every sample shares the same llTicketExpiredDate.
		spmi									= new CYLERIX_FISHING_SpecialMapInfo();
		spmi.nFisheryId							= 4;
		spmi.bTicket							= true;										// 티켓 소지
		spmi.bUsed								= false;									// 사용중
		spmi.bGiftTicket						= true;										// 선물 티켓
		spmi.bExpired							= false;									// 티켓 소지 기간 만료
		spmi.llDurationSec						= 4341497740;
		spmi.llSec								= 8341497740;

		spmi.llTicketExpiredDate				= 1341497740;								// 티켓 유효 만료 시간

		m_specialMap.AddLast( spmi );
	}
}

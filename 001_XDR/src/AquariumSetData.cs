/*
 * Holds the aquarium set-collection definitions and the player's aquarium production entries in
 * static lists. Definitions come from a file through LoadMaster or from a message through
 * SetMaster. SetProduceInfo replaces the production entries and UpdateProduceInfo merges into
 * them, keyed on nMastId plus llAquariumSeq. Each entry with bSetCollection that enters the
 * production list goes through AdjustProduceDateTime. That method moves the entry's start and end
 * onto the local clock so that, by that clock, llProduceSec seconds appear to have passed since
 * the start.
 */
using XDR;
using UnityEngine;

using System.Collections.Generic;

public class AquariumSetData
{
	public static int										m_nVersion = 0;
	private static List< _FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO > m_setMastList = new List<_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO>(); 
	private static List< _FISHING_Aquarium_ProduceInfo			   > m_setProduceInfoList = new List< _FISHING_Aquarium_ProduceInfo >();
	
	public static void LoadMaster ()
	{
		SetMaster ( CUtility.LoadMessageFromFile< CYLERIX_FISHING_AquariumSetMastInfoToC > ( GamePath.AquariumSetMastInfoPath ) );
	}

	public static void SetMaster( CYLERIX_FISHING_AquariumSetMastInfoToC msg )
	{
		if( null == msg )
			return;
		
		m_nVersion		= msg.nVersion;
		
		SetMastData( msg.vecSetInfo );
	}


	public static void SetMastData ( List < _FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO > dataList )
	{
		m_setMastList.Clear();
		m_setMastList = dataList;
	}


	public static List <_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO > GetMastData()
	{
		return m_setMastList;
	}

	/// <summary>
	/// A definition matches only when both the aquarium item id and the definition id agree; null
	/// when no pair matches.
	/// </summary>
	public static _FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO GetMastData ( long llAquariumItemId, int nMastId )
	{
		foreach( _FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO data in GetMastData () )
		{
			if( data.llAquariumItemId == llAquariumItemId && data.nId == nMastId )
				return data;
		}

		return null;
	}

	public static void SetProduceInfo ( CYLERIX_FISHING_AquariumSetProduceInfoToC msg )
	{
		if( null == msg )
			return;

		SetProduceInfo( msg.vecSetCollectionProduceInfo );
	}

	// 유저 수조와 생산 정보 
	public static void SetProduceInfo( List< _FISHING_Aquarium_ProduceInfo > infolist )
	{
		// The old list is emptied and the caller's list is kept by reference, so later upserts
		// also change the caller's list.
		m_setProduceInfoList.Clear();
		
		m_setProduceInfoList		= infolist;
		
		foreach (_FISHING_Aquarium_ProduceInfo setCollectionProduceInfo in m_setProduceInfoList)
		{
			// Only set-collection entries get their times rebased; other entries keep the received
			// times unchanged.
			if( setCollectionProduceInfo.bSetCollection )
				AdjustProduceDateTime (setCollectionProduceInfo);		
		}
	}

	public static List< _FISHING_Aquarium_ProduceInfo > GetProduceInfo ()
	{
		return m_setProduceInfoList;
	}

	public static void UpdateProduceInfo ( CYLERIX_FISHING_AquariumSetCollectionProduceRefreshToC msg )
	{
		if( null == msg )
			return;

		// A nonzero nResult leaves the current list untouched.
		if( 0 == msg.nResult )
		{
			UpdateProduceInfo( msg.vecAquariumSetCollectionProduceInfo );
		}
	}

	// 생성한, 생성중인 어항 갱신하기
	public static void UpdateProduceInfo ( List< _FISHING_Aquarium_ProduceInfo > listInfo  )
	{
		foreach( _FISHING_Aquarium_ProduceInfo infoNew in listInfo )
		{
			// 있으면 업데이트
			// 없으면 인서트
			int nFind = m_setProduceInfoList.FindIndex( 
				delegate( _FISHING_Aquarium_ProduceInfo pi )
				{
					if( pi.nMastId == infoNew.nMastId && 
						pi.llAquariumSeq == infoNew.llAquariumSeq
					)
					{
						return true;
					}else{
						return false;
					}

				}
				);
			
			if( -1 != nFind )
			{
				if( m_setProduceInfoList[nFind].nMastId == infoNew.nMastId  
					&& m_setProduceInfoList[nFind].llAquariumSeq == infoNew.llAquariumSeq  
				)
				{
					// The new object replaces the old one at the same index, so list order stays
					// stable across refreshes.
					m_setProduceInfoList[nFind]	= infoNew;

					if( m_setProduceInfoList[nFind].bSetCollection )
						AdjustProduceDateTime( m_setProduceInfoList[nFind] );
				}
			}else{
				    // New entries go to the end, which is why the last index is the one to rebase.
				    m_setProduceInfoList.Add(infoNew);
				
				int nLast = m_setProduceInfoList.Count - 1;

				if( m_setProduceInfoList[nLast].bSetCollection )
					AdjustProduceDateTime( m_setProduceInfoList[nLast] );

			}
		}
	}

	// 생산 종료 시간을 서버와 동기화 하자
	private static void AdjustProduceDateTime (_FISHING_Aquarium_ProduceInfo info )
	{
		// With duration D = end - start, rebasing happens only while llProduceSec is below D; once
		// llProduceSec reaches D the entry keeps its stored times.
		if( info.bSetCollection && info.llProduceSec < info.llProduceEndDateTime - info.llProduceStartDateTime )
		{
			long llCurr	=  CommonClass.GetCurrentTime ();
			// Example: start 1000, end 1600 (D 600), llProduceSec 200 and current time 5000 give a
			// new end of 5000 + 600 - 200 = 5400, a shift of 3800. Start becomes 4800, so current
			// time minus start is 200 again. Values are in the units of
			// CommonClass.GetCurrentTime.
			long llNewEnd =  llCurr + (info.llProduceEndDateTime - info.llProduceStartDateTime) - info.llProduceSec;
			long llDiffPast = llNewEnd - info.llProduceEndDateTime;

			// Start is shifted by the same amount as end, so the duration D is preserved.
			if( info.llProduceEndDateTime != llNewEnd )
			{
				info.llProduceEndDateTime = llNewEnd;
				info.llProduceStartDateTime += llDiffPast;
			}
		}
	}

			
	public static void _DebugPrint( List<_FISHING_Aquarium_ProduceInfo> listInfo )
	{
		foreach( _FISHING_Aquarium_ProduceInfo info in listInfo )
		{
			_DebugPrint(info);
		}
	}
	
	public static void _DebugPrint(_FISHING_Aquarium_ProduceInfo info)
	{
	}



	public static void _DebugPrint(_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO data)
	{
		foreach( long id in data.vecRewardItemId )
		{
		}

		foreach( int id in data.vecFishType )
		{
		}
	}

	public static void _DebugPrint( List<_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO> list )
	{
		foreach( _FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO data in list )
		{
			_DebugPrint(data);
		}
	}	

	public static void _DebugPrintMaster()
	{
		_DebugPrint(m_setMastList);
	}
}

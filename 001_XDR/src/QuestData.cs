/*
 * Keeps the quest master list and its version in static state, along with static lists for daily,
 * main and sub-quest progress. LoadMaster reads the list from a file, and SetMaster replaces it
 * from a message or directly. GetQuestInfo looks up a quest by id in the current list.
 */
using System.Collections.Generic;

public class QuestData
{
	public enum QuestType
	{
		ALL,
		GROUP_ONEDAY,
		GROUP_MAIN
	}
	/// <summary>
	/// Version from the last non-null message; 0 until one arrives.
	/// </summary>
	public static int	m_nVersion						= 0;
	public static List<_FISHING_QuestMastInfo>   m_lstQuest = new List<_FISHING_QuestMastInfo>();

	public static List<_FISHING_QuestProgressInfo>   m_lstOnedayQuestProgressInfo = new List<_FISHING_QuestProgressInfo>();
	public static List<_FISHING_QuestProgressInfoGroupbyFisheryPoint>   m_lstMainQuestProgressInfo = new List<_FISHING_QuestProgressInfoGroupbyFisheryPoint>();
	public static List<_FISHING_QuestPrgressInfoGroupbySubQuestGroup>   m_lstSubQuestProgressInfo = new List<_FISHING_QuestPrgressInfoGroupbySubQuestGroup>();

	public static void Clear()
	{
		m_lstQuest.Clear();
	}

	public static void LoadMaster()
	{
		SetMaster( CUtility.LoadMessageFromFile<CYLERIX_FISHING_QuestMastListToC>( GamePath.QuestMastListPath ) );
	}

	public static void SetMaster( CYLERIX_FISHING_QuestMastListToC msg )
	{
		if( msg == null )
			return;

		m_nVersion							= msg.nVersion;

		SetMaster( msg.vecQuest );
	}

	public static void SetMaster( List<_FISHING_QuestMastInfo> lstQuest )
	{
		// Empties the current list object before its reference is replaced, so anyone still
		// holding the old list sees it emptied.
		Clear();

		m_lstQuest							= lstQuest;
	}

	/// <summary>
	/// Linear search that returns the first quest whose nId matches, in list order, or null if none
	/// does.
	/// </summary>
	public static _FISHING_QuestMastInfo GetQuestInfo( int nId )
	{
		_FISHING_QuestMastInfo info			= null;
		foreach( _FISHING_QuestMastInfo i in m_lstQuest )
		{
			if( nId == i.nId )
			{
				info						= i;

				break;
			}
		}

		return info;
	}

	public static void _DebugPrint( List<_FISHING_QuestMastInfo> list )
	{
		int idx			= 0;
		// Passes each quest in list order to the single-quest print.
		foreach( _FISHING_QuestMastInfo info in list )
		{
			idx++;

			_DebugPrint( info );
		}
	}

	public static void _DebugPrintMaster()
	{
		_DebugPrint( m_lstQuest );
	}

	public static void _DebugPrint( _FISHING_QuestMastInfo questInfo )
	{
    }
}

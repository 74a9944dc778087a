/*
 * Keeps the event master data: a raw list of events, plus per-type lists sorted by nDepth so
 * GetEvent can look one up by type and depth. LoadMaster reads the message from a file and hands
 * it to SetMaster, which ignores null. All state lives in static fields. _DebugSet fills in sample
 * events and the current user's progress.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SOLVEZO;

public class EventData{

    /// <summary>
    /// These are the event type codes used as keys of m_eventDic. The sample data uses both values.
    /// </summary>
    public const int TYPE_INVITE = 0;
    public const int TYPE_ATTENDANCE = 1;

    public static int m_nVersion = 0;

    public static List<_FISHING_EventInfo> m_eventList = new List<_FISHING_EventInfo>();
    /// <summary>
    /// Maps nType to a list of that type's events, sorted by ascending nDepth once SetMaster
    /// finishes.
    /// </summary>
    public static Dictionary<int, List<_FISHING_EventInfo>> m_eventDic = new Dictionary<int, List<_FISHING_EventInfo>>();

    public EventData()
    {
    }

    public static void LoadMaster()
    {
        SetMaster( CUtility.LoadMessageFromFile<CYLERIX_FISHING_EventMastToC>( GamePath.EventMastPath ) );
    }

    public static void SetMaster( CYLERIX_FISHING_EventMastToC msg )
    {
        if ( null == msg )
        {
            return;
        }
        
        // The version is changed only by a message that is not null.
        m_nVersion = msg.nVersion;

        // Keeps the message's list by reference. m_eventDic is not cleared first, so groups from
        // earlier calls stay and the new events are added to them.
        m_eventList = msg.vecEvent;
        
        foreach ( _FISHING_EventInfo eventInfo in m_eventList )
        {
            List<_FISHING_EventInfo> list;

            // The first event seen for a type creates that type's list. Later events of the same
            // type append to it.
            if( m_eventDic.ContainsKey( eventInfo.nType ) )
            {
                list = m_eventDic[eventInfo.nType];
            }
            else
            {
                list = new List<_FISHING_EventInfo>();
                m_eventDic.Add( eventInfo.nType, list );
            }

            list.Add( eventInfo );
        }

        foreach ( KeyValuePair<int, List<_FISHING_EventInfo>> kv in m_eventDic )
        {
            // Sorting happens only after every event is grouped. List.Sort is not stable, so
            // events with equal depth may swap order.
            kv.Value.Sort( EventComparer );
        }
    }

    /// <summary>
    /// Orders events by ascending nDepth and returns 0 when two depths are equal.
    /// </summary>
    protected static int EventComparer( _FISHING_EventInfo a, _FISHING_EventInfo b )
    {
        if ( a.nDepth < b.nDepth )
        {
            return -1;
        }
        if ( a.nDepth == b.nDepth )
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Returns the first event in the type's list whose depth matches, or null. Example with the
    /// _DebugSet data: GetEvent(1, 3) scans the type 1 list at depths 1, 2, 3 and returns the
    /// third. GetEvent(0, 1) gives null because type 0 only has depth 2.
    /// </summary>
    public static _FISHING_EventInfo GetEvent(int type, int depth)
    {
        if( true == HasEvent( type ) )
        {
            List<_FISHING_EventInfo> list = m_eventDic[type];
            foreach ( _FISHING_EventInfo info in list )
            {
                if ( depth == info.nDepth )
                {
                    return info;
                }
            }
        }
        return null;
    }

    public static bool HasEvent( int type )
    {
        return m_eventDic.ContainsKey( type );
    }

    /// <summary>
    /// Builds four events: three of type 1 at depths 2, 1 and 3, and one of type 0 at depth 2.
    /// SetMaster sorts the type 1 list into depths 1, 2, 3. The method then sets the user's event
    /// info to a single incomplete entry for type 1, depth 2.
    /// </summary>
    public static void _DebugSet()
    {
        CYLERIX_FISHING_EventMastToC msg = new CYLERIX_FISHING_EventMastToC();
        msg.nVersion = 18;

        _FISHING_EventInfo info = new _FISHING_EventInfo();

        info.nType = 1;
        info.nDepth = 2;
        info.strDesc = string.Empty;
        info.strGoalDesc = string.Empty;
        info.vecReward.Add(1311001);
        info.nRewardCount = 20;

        msg.vecEvent.Add( info );

        info = new _FISHING_EventInfo();

        info.nType = 0;
        info.nDepth = 2;
        info.strDesc = string.Empty;
        info.strGoalDesc = string.Empty;
        info.vecReward.Add( 511011 );
        info.nRewardCount = 28;

        msg.vecEvent.Add( info );

        info = new _FISHING_EventInfo();

        info.nType = 1;
        info.nDepth = 1;
        info.strDesc = "";
        info.strGoalDesc = CUtility.GetColorTag(150, 30, 0) + "낚시 출석 하세요.\n" + CUtility.GetColorTag( 150, 99, 9 ) +"연속으로 출석 못하면 보상 못받지.";
        info.vecReward.Add( 1311004 );
        info.nRewardCount = 10;

        msg.vecEvent.Add( info );

        info = new _FISHING_EventInfo();

        info.nType = 1;
        info.nDepth = 3;
        info.strDesc = string.Empty;
        info.strGoalDesc = string.Empty;
        info.vecReward.Add( 1311006 );
        info.nRewardCount = 38;

        msg.vecEvent.Add( info );

        SetMaster(msg);

        GameGlobal.me.m_eventUserInfo = new CYLERIX_FISHING_EventUserInfoToC();

        _FISHING_EventUserInfo userInfo = new _FISHING_EventUserInfo();

        userInfo.bComplete = false;
        userInfo.nType = 1;
        userInfo.nDepth = 2;

        GameGlobal.me.m_eventUserInfo.vecEventUserInfo.Add( userInfo );
    }

    public static void _DebugPrintMaster()
    {
        // Wraps the stored version and list in a new message so the message overload can walk
        // them.
        _DebugPrint( new CYLERIX_FISHING_EventMastToC() { nVersion = m_nVersion, vecEvent = m_eventList } );
    }

    public static void _DebugPrintRefined()
    {
        foreach ( KeyValuePair<int, List<_FISHING_EventInfo>> kv in m_eventDic )
        {
            foreach ( _FISHING_EventInfo info in kv.Value )
            {
                _DebugPrint( info );
            }
        }
    }

    public static void _DebugPrint(CYLERIX_FISHING_EventMastToC master)
    {
        for ( int i = 0; i < master.vecEvent.Count; i++ )
        {
            _FISHING_EventInfo info = master.vecEvent[i];
            _DebugPrint( info );
        }
    }

    public static void _DebugPrint(_FISHING_EventInfo info)
    {
        foreach ( long itemID in info.vecReward )
        {
        }
    }
}

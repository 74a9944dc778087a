/*
 * Keeps the fishing competition state in static fields that the whole process shares. SetData
 * replaces the map info, the rank result list, the result flag and the competition state in one
 * call. IsOwner, HasTicket and GetOpened then read whatever map info SetData or _DebugSet last
 * stored. GetCompetitionTypeText turns the TYPE_ codes into English contest labels.
 */
using System.Collections.Generic;
using SOLVEZO;

public class CompetitionData{

    /// <summary>
    /// These are state codes. CAN_BUY_TICKET is also the starting value of m_nTicketButtonState.
    /// </summary>
    public const int    CAN_BUY_TICKET      = 0;
    public const int    BOUGHT_TICKET       = 1;
    public const int    COMPETITION         = 2;
    public const int    CLOSE               = 3;
    public const int    LOWLEVEL            = 4;

    /// <summary>
    /// These are the codes that GetCompetitionTypeText matches. m_nCompetitionType starts at 0,
    /// which matches none of them and so gives an empty label.
    /// </summary>
    public const int    TYPE_RARE           = 1;
    public const int    TYPE_SIZE           = 2;
    public const int    TYPE_AMOUNT         = 3;
    public const int    TYPE_EX             = 4;

    /// <summary>
    /// Starts as an empty instance, so IsOwner, HasTicket and GetOpened work before any SetData
    /// call. SetData stores the caller's own object here, not a copy of it.
    /// </summary>
    public static CYLERIX_FISHING_CompetitionMapInfo m_competitionMapInfo = new CYLERIX_FISHING_CompetitionMapInfo();

    public static bool m_bCompetitionResultState = false;
    public static int m_nCompetitionState;
    public static int m_nTicketButtonState = CAN_BUY_TICKET;

    public static int m_nCompetitionID = 0;
    public static int m_nCompetitionType = 0;
    public static int m_nFishSetCount = 0;
    public static int m_nFishCount = 0;

    public static int m_nMyRank = 0;
    public static double m_MyScore = 0;
    public static string m_strMyRank;

    public static LinkedList<_FISHING_CompetitionResult_RankInfo>  m_CompetitionResult = new LinkedList<_FISHING_CompetitionResult_RankInfo>();
    
    public static long m_jackpot = 0;

    public static List<_FISHING_CompetitionResult_UserInfo> m_competitionResultUserInfo = new List<_FISHING_CompetitionResult_UserInfo>();
    
    public CompetitionData()
    {
    }

    public static void _DebugPrint(_FISHING_FishingCompetitionMastInfo fcmi)
    {
    }

    public static void _DebugPrint(CYLERIX_FISHING_CompetitionMapInfo cmi)
    {
        foreach ( _FISHING_FishingCompetitionMastInfo fcmi in cmi.competitionMastInfo )
        {
            _DebugPrint( fcmi );
        }
    }

    public static void _DebugPrint()
    {
        _DebugPrint( m_competitionMapInfo );
    }

    /// <summary>
    /// Replaces the map info with a new object that has a ticket, owner status and two entries.
    /// Only the first entry is opened, so GetOpened returns that one.
    /// </summary>
    public static void _DebugSet()
    {
        m_competitionMapInfo = new CYLERIX_FISHING_CompetitionMapInfo();

        m_competitionMapInfo.bTicket = true;
        m_competitionMapInfo.bFisheryOwnder = true;

        _FISHING_FishingCompetitionMastInfo fcmi = new _FISHING_FishingCompetitionMastInfo();
        fcmi.strCompetitionTitle = "최대중량어 대회";
        fcmi.bOpened = true;
        fcmi.llCompetitionDate = 1341396000L;
        fcmi.llCompetitionResultDate = 1341397740L;

        m_competitionMapInfo.competitionMastInfo.AddLast( fcmi );

        fcmi = new _FISHING_FishingCompetitionMastInfo();
        fcmi.strCompetitionTitle = "레어피쉬 대회";
        fcmi.bOpened = false;
        fcmi.llCompetitionDate = 1341396000L;
        fcmi.llCompetitionResultDate = 1341399540L;

        m_competitionMapInfo.competitionMastInfo.AddLast( fcmi );
    }

    public static bool IsOwner()
    {
        return m_competitionMapInfo.bFisheryOwnder;
    }

    public static bool HasTicket()
    {
        return m_competitionMapInfo.bTicket;
    }

    /// <summary>
    /// Returns the first entry with bOpened, in list order. It returns null when the list is empty
    /// or when no entry is opened.
    /// </summary>
    public static _FISHING_FishingCompetitionMastInfo GetOpened()
    {
        foreach ( _FISHING_FishingCompetitionMastInfo fcmi in m_competitionMapInfo.competitionMastInfo )
        {
            if ( fcmi.bOpened )
            {
                return fcmi;
            }
        }

        return null;
    }

    /// <summary>
    /// Assigns the four values together as references, so later changes the caller makes to mapInfo
    /// or result show up in this class.
    /// </summary>
    public static void SetData( CYLERIX_FISHING_CompetitionMapInfo mapInfo, LinkedList<_FISHING_CompetitionResult_RankInfo> result, bool bCompetitionResultState, int nCompetitionState )
    {
        m_competitionMapInfo = mapInfo;
        m_CompetitionResult = result;
        m_bCompetitionResultState = bCompetitionResultState;
        m_nCompetitionState = nCompetitionState;
    }

    public static void SetJackPot( long jp )
    {
        m_jackpot = jp;
    }

    /// <summary>
    /// Example: TYPE_AMOUNT (3) returns "Most Fish Contest". Any code that is not listed, including
    /// 0, falls through to string.Empty.
    /// </summary>
    public static string GetCompetitionTypeText( int nType )
    {
        string strCompetitionTypeText = string.Empty;
        if ( nType == TYPE_RARE )
        {
            return "Rare Fish Contest";
        }
        else if ( nType == TYPE_AMOUNT )
        {
            return "Most Fish Contest";
        }
        else if ( nType == TYPE_SIZE )
        {
            return "Big Fish Contest";
        }
        else if ( nType == TYPE_EX )
        {
            return "Island Scramble Contest";
        }
        
        return strCompetitionTypeText;
    }
}

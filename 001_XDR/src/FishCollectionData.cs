using System;
using SOLVEZO;
using System.Collections.Generic;
//------------------------
// 물고기 정보 갱신시 필요한 정보를 모아놓은 class
//------------------------
public class CollectFishInfo
{
    public _FISH_TYPE_MAST      fishTypeMast;       // 물고기 타입 정보
    public List<_FISH_MAST>     lstFishMast;        // 물고기 정보
    public _CatchedFishInfo     catchedFishInfo;    // 잡은 물고기 정보
}

//------------------------
// 그룹 정보에 필요한 정보 
//------------------------
public class CollectionGroupInfo
{
    public int                          type;               // 그룹 타입
    public _FISHING_FishingLog          collectionMastData; // 그룹 마스터 정보
    public List<CollectFishInfo>        fishList;           // 그룹에 속하는 물고기 정보
    public int                          catchedCount;       // 잡은 물고기의 수
}

public class FishCollectionData
{
    public static int m_nVersion = 0;
    static List<_FISHING_FishingLog> m_collectionMastList = new List<_FISHING_FishingLog>();            // 물고기 도감 마스터 리스트
    static Dictionary<int, CollectionGroupInfo> m_groupInfoDic = null;                                  // 그룹 정보

    public static bool IsExistData()
    {
        return !( null == m_collectionMastList );
    }
    public static void LoadMaster()
    {
        SetMaster( CUtility.LoadMessageFromFile<CYLERIX_FISHING_FishingLog_MastToC>( GamePath.FishingLogPath ) );
    }

    public static void SetMaster( CYLERIX_FISHING_FishingLog_MastToC msg )
    {
        if ( null == msg )
        {
            return;
        }
        
        m_nVersion = msg.nVersion;

        SetMastData( msg.vecData );
    }

    public static void SetMastData( List<_FISHING_FishingLog> dataList )
    {
        m_collectionMastList = dataList;
    }

    public static void _DebugPrint( List<_FISHING_FishingLog> list )
    {
        foreach ( _FISHING_FishingLog info in list )
        {
        }
    }

    public static void _DebugPrintMaster()
    {
        _DebugPrint( m_collectionMastList );
    }

    //------------------------
    // 물고기 도감 초기화
    //-----------------------
    static void MakeCollectionData()
    {
        m_groupInfoDic = new Dictionary<int, CollectionGroupInfo>();
        
        if( false == IsExistData() )
        {
            return;
        }

        //---------------------------------------
        // 그룹 정보 추가
        //---------------------------------------
        foreach ( _FISHING_FishingLog mastData in m_collectionMastList )
        {
            CollectionGroupInfo groupInfo       = new CollectionGroupInfo();    // 그룹 정보 Object 생성.

            groupInfo.fishList                  = new List<CollectFishInfo>();
            groupInfo.collectionMastData        = mastData;
            groupInfo.catchedCount              = 0;

            m_groupInfoDic.Add( mastData.nId, groupInfo );
        }

        //---------------------------------------
        // 물고기 정보 채우기
        //---------------------------------------
        foreach ( KeyValuePair<int, _FISH_TYPE_MAST> kv in FishData.m_fishTypeMasterDic )   // 물고기 타입 정보 리스트 돌리기. type을 key로 가짐.
        {
            _FISH_TYPE_MAST fishTypeMast = kv.Value;                        // 물고기 타입 정보 꺼내기

            if ( false == fishTypeMast.bCollection )                        // 이 물고기는 도감 그룹에 묶일 수 없다.
            {
                continue;
            }

            int colletionType       = fishTypeMast.nCollectionType;         // 이 물고기가 속하는 수집 그룹 타입
            CollectionGroupInfo groupInfo = null;

            if ( false == m_groupInfoDic.ContainsKey( colletionType ) )     // 갖고 있는 그룹 정보 리스트 중에 이 물고기가 속한 그룹이 없는 경우 continue
            {
                continue;
            }

            groupInfo = m_groupInfoDic[colletionType];                      // 이 물고기가 속한 그룹에 넣기 위해 그룹 가져오기

            CollectFishInfo collectFishInfo = new CollectFishInfo();        // 수집 물고기 정보 생성.
            collectFishInfo.fishTypeMast    = fishTypeMast;
            collectFishInfo.lstFishMast     = new List<_FISH_MAST>();

            foreach ( KeyValuePair<int, _FISH_MAST> fishMastKv in FishData.m_fishMasterDic )    // 물고기 마스터 리스트에서
            {
                _FISH_MAST fishMast = fishMastKv.Value;

                if ( fishTypeMast.nFishType == fishMast.nFishType )                             // 타입 값이 같은 물고기 찾아서
                {
                    collectFishInfo.lstFishMast.Add( fishMast );                                 // 수집 물고기 정보에 추가 ( 크기 별 추가 )    
                }
            }

            groupInfo.fishList.Add( collectFishInfo );  // 수집 물고기 정보를 그룹에 추가
        }

        //-----------------------------------------
        // 그룹 안에 물고기 정보 출력 순서대로 정렬
        //-----------------------------------------
        foreach ( KeyValuePair<int, CollectionGroupInfo> kv in m_groupInfoDic )
        {
            CollectionGroupInfo groupInfo = kv.Value;
            groupInfo.fishList.Sort( FishListSorter );
        }
    }
    
    static int FishListSorter( CollectFishInfo info1, CollectFishInfo info2 )   // 리스트 sort 함수.
    {
        if ( info1.fishTypeMast.nRareRatio == info2.fishTypeMast.nRareRatio )
        {
            return info1.fishTypeMast.strFishName.CompareTo( info2.fishTypeMast.strFishName );
        }
        else if ( info1.fishTypeMast.nRareRatio < info2.fishTypeMast.nRareRatio )
        {
            return -1;
        }
        
        return 1;
    }

    //------------------------------------------------
    // 도감 정보 유저 정보에 따라 초기화
    //------------------------------------------------
    static void ResetCatchedFish()
    {
        foreach ( KeyValuePair<int, CollectionGroupInfo> kv in m_groupInfoDic )
        {
            CollectionGroupInfo groupInfoItem = kv.Value;

            groupInfoItem.catchedCount = 0;     // 잡은 물고기 수 초기화

            foreach ( CollectFishInfo fishInfo in groupInfoItem.fishList )
            {
                fishInfo.catchedFishInfo = null;// 잡은 물고기 정보 초기화
            }
        }
    }

    //-------------------------------------------
    // 갖고 있는 도감 정보 주기
    //-------------------------------------------
    public static Dictionary<int, CollectionGroupInfo> GetCollectionData( NetUser user )
    {
        if ( null == m_groupInfoDic )   // 도감 정보가 초기화되지 않았을 경우.
        {
            MakeCollectionData();       // 도감 정보 초기화.
        }
        else                            // 도감 정보가 초기화 되었을 경우.
        {
            ResetCatchedFish();         // 초기화 시켜줌
        }

        foreach ( _CatchedFishInfo catchedFishInfo in (user.m_userInfo.lstFishingLogInfo) )
        {
            _FISH_TYPE_MAST typeMast = null;

            if ( true == FishData.m_fishTypeMasterDic.ContainsKey( catchedFishInfo.nFishType ) )
            {
                typeMast = FishData.GetTypeMaster( catchedFishInfo.nFishType );
            }
            else
            {
                continue;   // type을 키로 갖는 Dictionary에 해당 type이 왜 없느냐??
            }
            
            if ( false == typeMast.bCollection )        // 잡은 물고기로 도감을 채우지 못하는 물고기
            {
                continue;
            }
            if ( false == m_groupInfoDic.ContainsKey( typeMast.nCollectionType ) )   // fishCollectionTypeLocalDTO의 nCollectionType에 값이 -1 인 경우에 해당. 즉, 아년 도감 그룹.
            {
                continue;// 아년 도감 그룹에 속함.
            }

            CollectionGroupInfo groupInfo = m_groupInfoDic[typeMast.nCollectionType];

            foreach ( CollectFishInfo fishInfo in groupInfo.fishList )
            {
                if ( fishInfo.fishTypeMast.nFishType == catchedFishInfo.nFishType )
                {
                    if ( null == fishInfo.catchedFishInfo )
                    {
                        groupInfo.catchedCount++;
                        fishInfo.catchedFishInfo = catchedFishInfo;
                    }
                    else if ( fishInfo.catchedFishInfo.fSize < catchedFishInfo.fSize )
                    {
                        fishInfo.catchedFishInfo = catchedFishInfo;
                    }
                    break;
                }
            }
        }

        return m_groupInfoDic;
    }

    public static _FISHING_FishingLog GetMastData( int type )
    {
        foreach ( _FISHING_FishingLog info in m_collectionMastList )
        {
            if ( info.nId == type )
            {
                return info;
            }
        }
        return null;
    }

    public static string GetColletionName( int nColletionType )
    {
        string strColletionName = string.Empty;
        foreach ( _FISHING_FishingLog info in m_collectionMastList )
        {
            if ( info.nId == nColletionType )
            {
                strColletionName = info.strTitle;
                break;
            }
        }
        return strColletionName;
    }
}

/*
 * Keeps two static lookup tables: fish master data keyed by nFishId and fish type data keyed by
 * nFishType, each with its own version number. LoadMaster and LoadTypeMaster read messages from
 * GamePath files and pass them to SetMaster and SetTypeMaster, which ignore null messages.
 * Fish.Set and FishCollectionData read these tables through GetMaster and GetTypeMaster, and also
 * by iterating the public dictionaries directly. The fish table is rebuilt entry by entry and
 * skips duplicate ids. The type table is swapped wholesale for the message's dictionary.
 */
using System;
using System.Collections.Generic;
using SOLVEZO;
using UnityEngine;

//----------------
// 물고기 메스터 데이터
//----------------
public class FishData{

    /// <summary>
    /// The two versions come from the last non-null message of each kind and change independently.
    /// </summary>
    public static int                                   m_nVersion              = 0;
    public static int                                   m_nTypeVersion          = 0;

    /// <summary>
    /// Both dictionaries are public and are read directly by other classes.
    /// </summary>
    public static Dictionary<int, _FISH_MAST>           m_fishMasterDic         = new Dictionary<int, _FISH_MAST>();
    public static Dictionary<int, _FISH_TYPE_MAST>      m_fishTypeMasterDic     = new Dictionary<int, _FISH_TYPE_MAST>();

    /// <summary>
    /// Clears whichever dictionary objects the fields hold at the time. After SetTypeMaster, the
    /// type dictionary is the message's own object.
    /// </summary>
    public static void Clear()
    {
        m_fishMasterDic.Clear();
        m_fishTypeMasterDic.Clear();
    }

    public static void LoadMaster()
    {
        SetMaster( CUtility.LoadMessageFromFile<CYLERIX_FISHING_Common_FishMastInfoToC>( GamePath.FishMastInfoPath ) );
    }

    public static void SetMaster( CYLERIX_FISHING_Common_FishMastInfoToC msg )
    {
        if ( null == msg )
        {
            return;
        }

        m_nVersion = msg.nVersion;

        SetMaster( msg.lstFishMast );
    }

    public static void SetMaster( LinkedList<_FISH_MAST> fishMasterList )
    {
        // Clears first so that ids missing from the new list do not stay behind from an earlier
        // load.
        m_fishMasterDic.Clear();
        foreach ( _FISH_MAST info in fishMasterList )
        {
            AddMaster( info );
        }
    }

    /// <summary>
    /// The first entry for an id wins. If the list holds id 5 twice, only the first _FISH_MAST for
    /// id 5 is kept.
    /// </summary>
    public static void AddMaster( _FISH_MAST fm )
    {
        if ( false == m_fishMasterDic.ContainsKey( fm.nFishId ) )
        {
            m_fishMasterDic.Add( fm.nFishId, fm );
        }
    }


    public static void LoadTypeMaster( )
    {
        SetTypeMaster( CUtility.LoadMessageFromFile<CYLERIX_FISHING_Common_FishTypeMastInfoToC>( GamePath.FishTypeMastInfoPath ) );
    }

    public static void SetTypeMaster( CYLERIX_FISHING_Common_FishTypeMastInfoToC msg )
    {
        if ( null == msg )
        {
            return;
        }

        m_nTypeVersion = msg.nVersion;

        SetTypeMaster( msg.mapFishTypeMast );
    }

    public static void SetTypeMaster(Dictionary<int, _FISH_TYPE_MAST> dicFishTypeMaster)
    {
        // Clears the old dictionary object before swapping in the caller's reference. Later
        // AddTypeMaster calls therefore write into the caller's dictionary.
        m_fishTypeMasterDic.Clear();
        m_fishTypeMasterDic = dicFishTypeMaster;
    }

    public static void AddTypeMaster( _FISH_TYPE_MAST ftm )
    {
        // The first entry wins here as well: adding a second type with the same nFishType does
        // nothing.
        if ( false == m_fishTypeMasterDic.ContainsKey( ftm.nFishType ) )
        {
            m_fishTypeMasterDic.Add( ftm.nFishType, ftm );
        }
    }

    /// <summary>
    /// Returns null for an unknown id rather than throwing.
    /// </summary>
    public static _FISH_MAST GetMaster( int id )
    {
        if ( false == m_fishMasterDic.ContainsKey( id ) )
        {
            return null;
        }

        return m_fishMasterDic[id];
    }

    /// <summary>
    /// Returns null for an unknown type. FishCollectionData checks ContainsKey itself before
    /// calling this.
    /// </summary>
    public static _FISH_TYPE_MAST GetTypeMaster( int type )
    {
        if ( false == m_fishTypeMasterDic.ContainsKey( type ) )
        {
            return null;
        }

        return m_fishTypeMasterDic[type];
    }

    public static void _DebugPrint( int i, _FISH_MAST fm )
    {
    }

    public static void _DebugPrint( int i, _FISH_TYPE_MAST ftm )
    {
        // Builds a space-prefixed list of bait ids. For example, vecBait {3, 7} gives " 3 7".
        String strBaitIDList = string.Empty;
        foreach ( long baitFISHID in ftm.vecBait )
        {
            strBaitIDList = strBaitIDList + " " + baitFISHID ;
        }
    }

    public static void _DebugPrint( LinkedList<_FISH_MAST> lstFishMast )
    {
        // The counter starts at 0 and follows the dictionary's or list's enumeration order.
        int i = 0;
        foreach ( _FISH_MAST fm in lstFishMast )
        {
            _DebugPrint( i++, fm );
        }
    }

    public static void _DebugPrint( Dictionary<int, _FISH_TYPE_MAST> dicFishTypeMast )
    {
        int i = 0;
        foreach ( KeyValuePair<int, _FISH_TYPE_MAST> kv in dicFishTypeMast )
        {
            _FISH_TYPE_MAST ftm = kv.Value;
            _DebugPrint( i++, ftm );
        }
    }

    public static void _DebugPrintMaster()
    {
        int i = 0;
        foreach ( KeyValuePair<int, _FISH_MAST> kv in m_fishMasterDic )
        {
            _FISH_MAST fm = kv.Value;
            _DebugPrint( i++, fm );
        }
    }

    public static void _DebugPrintTypeMaster()
    {
        int i = 0;
        foreach ( KeyValuePair<int, _FISH_TYPE_MAST> kv in m_fishTypeMasterDic )
        {
            _FISH_TYPE_MAST fm = kv.Value;
            _DebugPrint( i++, fm );
        }
    }

    public static _FISH_MAST _DebugCreateMaster( int id, int type, int region, int sizeGrade )
    {
        // Fills in only the id, type, region and size grade; every other field keeps its default.
        _FISH_MAST fm = new _FISH_MAST()
        {
            nFishId     = id,
            nFishType   = type,
            nRegion     = region,
            nSizeGrd    = sizeGrade
        };

        return fm;
    }

    public static _FISH_TYPE_MAST _DebugCreateTypeMaster( int nFishType, string strFishName, string strFishDesc, uint nRareRatio, string str3dImgName, int nAquariumDepth, bool bCollection, int stunResist )
    {
        _FISH_TYPE_MAST ftm = new _FISH_TYPE_MAST()
        {
            nFishType           = nFishType,
            strFishName         = strFishName,
            strFishDesc         = strFishDesc,
            nRareRatio          = nRareRatio,
            str3dImgName        = str3dImgName,
            nAquariumDepth      = nAquariumDepth,
            bCollection         = bCollection,
            fStunRegist         = stunResist
        };

        return ftm;
    }

    public static void _DebugSetTypeMaster()
    {
        // Clears the table and adds two types: type 1 counts toward the collection and type 121
        // does not.
        m_fishTypeMasterDic.Clear();
        _FISH_TYPE_MAST m_fishTypeMaster = _DebugCreateTypeMaster( 1, "Foxface", "Foxface", 5, "Foxface", 11, true, 50 );
        AddTypeMaster( m_fishTypeMaster );
        m_fishTypeMaster = _DebugCreateTypeMaster( 121, "Mud-shoes", "Mud-shoes", 5, "Mud-shoes", 55, false, 0 );
        AddTypeMaster( m_fishTypeMaster );
    }

    //--------------
    // 마스터 데이터 임시 생성(Dummy)
    //--------------
    public static void _DebugSetMaster()
    {
        // Clears the table, then adds ids 1 to 5 and 100. Id 1 is created before the separate
        // increment. Ids 2 to 5 use post-increment and get types 16 to 19. Id 100 gets type 121.
        // Types 16 to 19 have no entry in _DebugSetTypeMaster, so GetTypeMaster returns null for
        // them.
        m_fishMasterDic.Clear();
        int i = 1;
        _FISH_MAST fm;
        fm = _DebugCreateMaster(i,      1,  1,  4);         AddMaster( fm );
        i++;
        fm = _DebugCreateMaster(i++,    16, 1,  2);         AddMaster( fm );
        fm = _DebugCreateMaster(i++,    17, 1,  3);         AddMaster( fm );
        fm = _DebugCreateMaster(i++,    18, 1,  1);         AddMaster( fm );
        fm = _DebugCreateMaster(i++,    19, 1,  4);         AddMaster( fm );

        fm = _DebugCreateMaster( 100, 121, 1, 5 ); AddMaster( fm );
    }

}

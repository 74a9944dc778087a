/*
 * Holds the item-enhancement master table in static state and works out enhanced item stats from
 * it. The table maps an enhancing type to a list of per-grade entries. LoadMaster reads it from a
 * file, or SetMaster/SetData take it from a message. Each GetEnhancingX method starts from the
 * item master's base value. When GetEnhancingData finds an entry for the item's enhancing type and
 * upgrade level, the method adds that entry's flat bonus or multiplies by its factor. Otherwise it
 * returns the base value unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

public class _IE_Data
{
	public ITEM_KIND	itemKind;
	public int			enhancingLevel;
	public float		value1;
	public float		value2;
	public int			levelupStoneCount;
	public float		successRatio;
}

public class ItemEnhancingData
{
	/// <summary>
	/// Version from the last non-null message given to SetMaster; stays 0 until then.
	/// </summary>
	public static int	m_nVersion						= 0;

	/// <summary>
	/// Enhancing type to its grade-entry list. SetData replaces the whole map rather than merging
	/// into it.
	/// </summary>
	static Dictionary<int, _FISHING_EnhancingInfoList>		m_mapMastInfo					= new Dictionary<int, _FISHING_EnhancingInfoList>();

	/// <summary>
	/// True whenever the map reference is non-null, even when it holds no entries; it becomes false
	/// only if SetData is given null.
	/// </summary>
	public static bool IsExistData()
	{
		return ( m_mapMastInfo != null ) ? true : false;
	}

	public static void LoadMaster()
	{
		// If the file yields null, SetMaster returns early and keeps the previous table and
		// version.
		SetMaster( CUtility.LoadMessageFromFile<CYLERIX_FISHING_EnhanchingMastInfoToC>( GamePath.EnhanchingMastInfoPath ) );
	}

	public static void SetMaster( CYLERIX_FISHING_EnhanchingMastInfoToC msg )
	{
		if( msg == null )
			return;

		m_nVersion							= msg.nVersion;

		SetData( msg.mapMastInfo );
	}

	public static void SetData( Dictionary<int, _FISHING_EnhancingInfoList> mapMastInfo )
	{
		// Stores the caller's dictionary itself, so later changes the caller makes to it show up
		// in lookups here.
		m_mapMastInfo						= mapMastInfo;
	}

	/// <summary>
	/// Walks every type and each of its grade entries, building one text line per entry from its
	/// fields.
	/// </summary>
	public static void _DebugPrint( Dictionary<int, _FISHING_EnhancingInfoList> mapMastInfo )
	{
		foreach( KeyValuePair< int, _FISHING_EnhancingInfoList > pair in mapMastInfo )
		{
			foreach( _FISHING_EnhancingInfo info in pair.Value.vecInfo )
			{
				string		sPrint						= "  type=" + pair.Key;
				sPrint									+= " ,nGrade=" + info.nGrade;
				sPrint									+= " ,nPrice=" + info.nPrice;
				sPrint									+= " ,fAttackDamage=" + info.fAttackDamage;
				sPrint									+= " ,nAddHealth=" + info.nAddHealth;
				sPrint									+= " ,fCriticalDamage=" + info.fCriticalDamage;
				sPrint									+= " ,nCriticalChance=" + info.nCriticalChance;
				sPrint									+= " ,nBigChance=" + info.nBigChance;
				sPrint									+= " ,nItemHealth=" + info.nItemHealth;
				sPrint									+= " ,nFortune=" + info.nFortune;
				sPrint									+= " ,nExp=" + info.nExp;
				sPrint									+= " ,nGold=" + info.nGold;
				sPrint									+= " ,nPoisonChance=" + info.nPoisonChance;
				sPrint									+= " ,nStunChance=" + info.nStunChance;
				sPrint									+= " ,nPoisonDamage=" + info.nPoisonDamage;
				sPrint									+= " ,nPetType=" + info.nPetType;
			}
		}
	}

	public static void _DebugPrintMaster()
	{
		_DebugPrint( m_mapMastInfo );
	}

	public static uint GetEnhancingHP( _FISHING_ITEM_MAST master, _FISHING_ITEM item )
	{
		// Wraps the master and item in a temporary GameItem so the single lookup path below serves
		// both overloads.
		return GetEnhancingHP( new GameItem { m_itemMaster = master, m_item = item } );
	}

	public static uint GetEnhancingHP( GameItem gameItem )
	{
		uint value						= ( uint )gameItem.m_itemMaster.nHp;		// 원본 값

		_FISHING_EnhancingInfo info		= GetEnhancingData( gameItem );
		if( info != null )
			value						+= ( uint )info.nItemHealth;

		return value;
	}

	public static uint GetEnhancingDefaultDamage( GameItem gameItem )
	{
		uint value						= gameItem.m_itemMaster.nDefaultDamage;		// 원본 값

		_FISHING_EnhancingInfo info		= GetEnhancingData( gameItem );
		if( info != null )
			value						= ( uint )( value * info.fAttackDamage );

		return value;
	}

	/// <summary>
	/// Byte results wrap past 255 in an unchecked context, for example base 250 plus bonus 10 gives
	/// 4; the same holds for every byte getter below.
	/// </summary>
	public static byte GetEnhancingMissCount( GameItem gameItem )
	{
		byte value						= gameItem.m_itemMaster.nMissCount;			// 원본 값

		_FISHING_EnhancingInfo info		= GetEnhancingData( gameItem );
		if( info != null )
			value						+= ( byte )info.nAddHealth;

		return value;
	}

	/// <summary>
	/// Scaled by fCriticalDamage and truncated to a whole number, the same way as default damage.
	/// </summary>
	public static uint GetEnhancingCriticalDamage( GameItem gameItem )
	{
		uint value						= gameItem.m_itemMaster.nCriticalDamage;	// 원본 값

		_FISHING_EnhancingInfo info		= GetEnhancingData( gameItem );
		if( info != null )
			value						= ( uint )( value * info.fCriticalDamage );

		return value;
	}

	public static byte GetEnhancingCriticalChance( GameItem gameItem )
	{
		byte value						= gameItem.m_itemMaster.nCriticalChance;	// 원본 값

		_FISHING_EnhancingInfo info		= GetEnhancingData( gameItem );
		if( info != null )
			value						+= ( byte )info.nCriticalChance;

		return value;
	}

	public static byte GetEnhancingBigFishChance( GameItem gameItem )
	{
		byte value						= gameItem.m_itemMaster.nBigFishChance;		// 원본 값

		_FISHING_EnhancingInfo info		= GetEnhancingData( gameItem );
		if( info != null )
			value						+= ( byte )info.nBigChance;

		return value;
	}

	public static byte GetEnhancingFortune( GameItem gameItem )
	{
		byte value						= gameItem.m_itemMaster.nFortune;			// 원본 값

		_FISHING_EnhancingInfo info		= GetEnhancingData( gameItem );
		if( info != null )
			value						+= ( byte )info.nFortune;

		return value;
	}

	public static byte GetEnhancingAdditionExp( GameItem gameItem )
	{
		byte value						= gameItem.m_itemMaster.nEP;					// 원본 값

		_FISHING_EnhancingInfo info		= GetEnhancingData( gameItem );
		if( info != null )
			value						+= ( byte )info.nExp;

		return value;
	}

	public static byte GetEnhancingMoneyRatio( GameItem gameItem )
	{
		byte value						= gameItem.m_itemMaster.nMoneyRatio;		// 원본 값

		_FISHING_EnhancingInfo info		= GetEnhancingData( gameItem );
		if( info != null )
			value						+= ( byte )info.nGold;

		return value;
	}

	public static ushort GetEnhancingTimeUp( GameItem gameItem )
	{
		ushort value						= ( ushort )gameItem.m_itemMaster.nTimeup;		// 원본 값

		_FISHING_EnhancingInfo info			= GetEnhancingData( gameItem );
		if( info != null )
			value							+= ( ushort )info.nTimeup;

		return value;
	}

	public static byte GetEnhancingStunChance( GameItem gameItem )
	{
		// The float chance loses its fraction when cast to byte, before the bonus is added.
		byte value						= ( byte )gameItem.m_itemMaster.fStunChance;			// 원본 값

		_FISHING_EnhancingInfo info		= GetEnhancingData( gameItem );
		if( info != null )
			value						+= ( byte )info.nStunChance;

		return value;
	}

	public static byte GetEnhancingPoisonChance( GameItem gameItem )
	{
		byte value						= ( byte )gameItem.m_itemMaster.fPoisonChance;			// 원본 값

		_FISHING_EnhancingInfo info		= GetEnhancingData( gameItem );
		if( info != null )
			value						+= ( byte )info.nPoisonChance;

		return value;
	}

	public static uint GetEnhancingPoisonDamage( GameItem gameItem )
	{
		uint value						= ( uint )gameItem.m_itemMaster.nPoisonDamage;		// 원본 값

		_FISHING_EnhancingInfo info		= GetEnhancingData( gameItem );
		if( info != null )
			value						+= ( uint )info.nPoisonDamage;

		return value;
	}

	/// <summary>
	/// Returns null when no table is set, the item's enhancing type is 0, or its upgrade level is 0
	/// or below; otherwise it looks up by type and level.
	/// </summary>
	public static _FISHING_EnhancingInfo GetEnhancingData( GameItem gameItem )
	{
		_FISHING_EnhancingInfo info		= null;

		if( IsExistData() )
		{
			if( gameItem.m_itemMaster.nEnhancingType != 0 )
			{
				int lv		= gameItem.m_item.nUpgradeLv;
				if( 0 < lv )
				{
					info	= GetEnhancingData( gameItem.m_itemMaster.nEnhancingType, lv );
				}
			}
		}

		return info;
	}

	// level -> ( grade + 1 )
	public static _FISHING_EnhancingInfo GetEnhancingData( int type, int level )
	{
		if( m_mapMastInfo == null )
			return null;

		--level;

		if( m_mapMastInfo.ContainsKey( type ) )
		{
			_FISHING_EnhancingInfoList mapInfo	= m_mapMastInfo[type];

			if( mapInfo.vecInfo != null )
			{
				foreach( _FISHING_EnhancingInfo info in mapInfo.vecInfo )
				{
					if( level == info.nGrade )
						return info;
				}
			}
		}

		return null;
	}
}

/*
 * Shows a ranking panel built from a prefab and tracked as one static instance. Create loads and
 * parents it, the overload with a camera and type also runs Setup, and Destroy or OnDestroy clears
 * the static reference. Setup points the three slide layouts at the camera, empties the texts
 * through Clear and picks which of the jackpot and remain blocks is visible. Callers then fill
 * rows by 1-based rank, one at a time or from competition result lists, set the player's own line,
 * and may place a target fish model that replaces the previous one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class PackRank : MonoBehaviourPack 
{
	public enum Type
	{
		None,
		Jackpot,
		Remain
	};
	protected Type					m_type			= Type.None;
	protected static PackRank s_instance	= null;
	public static PackRank instance{get{return s_instance;}}

	public SlideLayout				m_slideLeftTop;
	public SlideLayout				m_slideLeftBottom;
	public SlideLayout				m_slideRightTop;
	/// <summary>
	/// Parallel arrays indexed by rank minus one; their length sets the highest rank SetInfo and
	/// SetInfoCount accept.
	/// </summary>
	public SpriteText[]				m_textNames;
	public SpriteText[]				m_textInfos;

	public SpriteText				m_textSizeMe;
	public SpriteText				m_textNoticeMe;
	public SpriteText				m_textRankMe;

	public GameObject				m_jackpotObject;
	public SpriteText				m_jackpotText;

	public GameObject				m_remainObject;
	public SpriteText				m_remainText;

	public GameObject				m_targetObject;
	public SpriteText				m_targetTextName;
	public SpriteText				m_targetText;
	public GameObject				m_targetPosition;

	public GameObject				m_imgLayoutMe;

	/// <summary>
	/// Fish model made by SetTarget; DelTarget destroys it before each new one, so these methods
	/// keep at most one under m_targetPosition.
	/// </summary>
	protected GameObject			m_fishObject		= null;

	public 		override 	void 			Awake()
	{
		base.Awake();
	}

	public override void Start()
	{
		base.Start();

		// Start runs after Create has returned, so the player's own row is hidden until
		// ShowMe(true) is called later.
		m_imgLayoutMe.gameObject.SetActiveRecursively( false );
	}

	public static 	bool 			IsExist()			{if(null == s_instance) {return false;}return true;}

	public static 	PackRank 	Create( Transform parent )
	{
		
		UnityEngine.Object	temp		= Resources.Load("Prefab/Pack/Pack Rank");
		// Each call replaces s_instance, so the static reference always points at the most
		// recently created panel.
		s_instance			= CUtility.Instantiate<PackRank>(temp);
		s_instance.transform.parent		= parent;
		temp				= null;
		return s_instance;
	}

	public static PackRank Create(Transform parent, Camera cam, Type type)
	{
		PackRank ret	= Create(parent);
		ret.Setup(cam, type);
		return ret;
	}


	public static 	void 			Destroy()		
	{
		// Requires a live instance from Create, since s_instance is dereferenced directly.
		GameObject.Destroy(s_instance.gameObject);
		s_instance			= null;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		// Clears only when this object is the tracked one, so destroying an older panel leaves a
		// newer panel's reference intact.
		if((null != s_instance) && (s_instance == this as PackRank)) {
			s_instance			= null;
		}
	}

	// ****************************************************

	public void Setup(Camera cam, Type type)
	{
		m_slideLeftTop.SetCamera	( cam );
		m_slideLeftBottom.SetCamera	( cam );
		m_slideRightTop.SetCamera	( cam );

		// Clear does not touch m_targetText, so this label survives the reset that follows.
		m_targetText.Text	= "Target Fish ";

		// Clear runs before ShowType so a reused panel starts with empty rows, jackpot and remain
		// texts.
		Clear();
		ShowType( type );
	}

	public void ShowType(Type type)
	{
		switch( type )
		{
		case Type.None:
			{
				m_jackpotObject	.gameObject.SetActiveRecursively( false );
				m_remainObject	.gameObject.SetActiveRecursively( false );
			}
			break;
		case Type.Jackpot:
			{
				m_jackpotObject	.gameObject.SetActiveRecursively( true	);
				m_remainObject	.gameObject.SetActiveRecursively( false );
			}
			break;
		case Type.Remain:
			{
				m_jackpotObject	.gameObject.SetActiveRecursively( false );
				m_remainObject	.gameObject.SetActiveRecursively( true	);
			}
			break;
		}
		m_type = type;
	}

	public void SetJackpot(long jackpot)
	{
		m_jackpotText.Text	= CUtility.MoneyToStringComma( jackpot  );
	}
	public void SetRemain(int remain, int total)
	{
		m_remainText.Text	= remain + "/" + total;
	}

	public void ShowTarget(bool show)
	{
		m_targetObject.gameObject.SetActiveRecursively( show );
	}

	public void ShowMe(bool show)
	{
		m_imgLayoutMe.gameObject.SetActiveRecursively( show );
	}

	public void	DelTarget()														
	{
		if( null != m_fishObject )
		{
			GameObject.Destroy( m_fishObject );
			m_fishObject = null;
		}
	}

	public void	SetTarget( _FISH_TYPE_MAST ftm  )
	{
		DelTarget();

		UnityEngine.Object res			= ResourceManager.GetInstance().LoadHab<UnityEngine.Object>( eResourceType.Fish , ftm.str3dImgName );
		// The model is parented under m_targetPosition so it appears in the target slot.
		m_fishObject		= SceneUtility.InstantiateFish( res , m_targetPosition.transform , ftm );
		// The named resource is released only after the instance has been created from it.
		ResourceManager.GetInstance().UnLoadHab( ftm.str3dImgName );
		m_targetTextName.Text = ftm.strFishName;
	}

	public void SetInfo(int rank, string name, double size)
	{
		// rank is 1-based: rank 1 writes row 0, and rank 0 or a rank above the array length throws
		// IndexOutOfRangeException.
		m_textNames[ rank - 1 ].Text	= name;
		// F2 keeps two decimals, so a size of 12.3 shows as 12.30cm.
		m_textInfos[ rank - 1 ].Text	= size.ToString("F2")	+ "cm";
	}
	public void SetInfoCount(int rank, string name, int num)
	{
		m_textNames[ rank - 1 ].Text	= name;
		m_textInfos[ rank - 1 ].Text	= num.ToString()		+ " fish";
	}

	public void SetInfoMe(string rank, string size, string notice)
	{
		m_textSizeMe.Text	= size;
		m_textNoticeMe.Text	= notice;
		m_textRankMe.Text	= rank; 
	}

	public void SetInfo(List<_FISHING_CompetitionResult_UserInfo> listInfo)
	{
		foreach(_FISHING_CompetitionResult_UserInfo info in listInfo)
		{
			SetInfo( info.nRank, info.strNick, info.dScore );
		}
	}
	public void SetInfoCount(List<_FISHING_CompetitionResult_UserInfo> listInfo)
	{
		foreach(_FISHING_CompetitionResult_UserInfo info in listInfo)
		{
			// The cast truncates, so a score of 3.9 shows as 3 fish.
			SetInfoCount( info.nRank, info.strNick, (int)info.dScore );
		}
	}

	public void Clear()
	{
		foreach(SpriteText text in m_textNames)
		{
			text.Text = string.Empty;
		}
		foreach(SpriteText text in m_textInfos)
		{
			text.Text = string.Empty;
		}
		m_textSizeMe.Text	= string.Empty;
		m_textNoticeMe.Text	= string.Empty;
		m_textRankMe.Text	= string.Empty;

		m_targetTextName.Text = string.Empty;
		m_remainText.Text	= string.Empty;
		m_jackpotText.Text	= string.Empty;
	}
}

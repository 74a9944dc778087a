/*
 * Shows one full-screen notice at a time: level up, new fishery, quest, full keepnet or bag,
 * received item, or event fish or item. ShowModal hides every section and turns on the one for the
 * given type. The Set methods then fill that section in, and Update spins the star image while it
 * is visible. ShowGlobal and ShowGlobalNewFishery build their own global view and send the OK
 * button to this popup. Its OnInputEx then tears the view down and can chain a second notice for a
 * newly opened fishery. It also passes on a saved quest request and opens the current sub-quest's
 * content popup.
 */
using UnityEngine;

public class PopupLanding : Popup
{
	/// <summary>
	/// Picks the section ShowModal turns on; None has no branch, so every section stays hidden
	/// behind the curtain.
	/// </summary>
	public enum Type
	{
		None,
		LevelUp,
		NewPoint,
		Quest,
		CheckKeepnet,
		CheckMyBag,
		Item,
		EventFish,
		EventItem,
	}

	public GameObject	m_objectBling;

	public GameObject	m_objectLevelUp;
	public GameObject	m_objectNewPoint;
	public GameObject	m_objectQuest;
	public GameObject	m_objectCheck;
	public GameObject	m_objectItem;
	public GameObject	m_objectEvent;

    public PackedSprite m_imageLayout;
	public PackedSprite	m_imageStar;
	public PackedSprite[] m_imageGrades;
	public SpriteText	m_textLevel;
	public SpriteText	m_textPointName;
	public SpriteText	m_textPointDesc;
	public SpriteText	m_textCheckTitle;
	public SpriteText	m_textCheckComment;
	public SpriteText	m_textLevelupDesc;
	public UIButtonScaleEx	m_buttonOK;

	public PackedSprite		m_imageEvent;
	public SimpleSprite		m_imageEventIcon;
	public SpriteText		m_textEventType;
	public SpriteText		m_textEventTitle;
	public SpriteText		m_textEventNotice;

	public SimpleSprite	m_imageItemIcon;
	public PackedSprite	m_imageItemMujehan;
	public SpriteText	m_textItemCount;
	public SpriteText	m_textItemName;
	public SpriteText	m_textItemGrade;
	public SpriteText	m_textItemLevel;
	public SpriteText	m_textGold;
	public SpriteText	m_textCash;

	public Camera	m_CameraParticle;

	[HideInInspector]
	public Type		m_type		= Type.None;

	/// <summary>
	/// Global view made by ShowGlobal or ShowGlobalNewFishery; while it is set, the OK handler
	/// destroys it along with the singleton.
	/// </summary>
	protected GameObject m_objectGlobalView = null;

	/// <summary>
	/// Fishery id to announce after the level-up notice; zero means none is waiting.
	/// </summary>
	int m_nNewOpenFishery;

	/// <summary>
	/// Quest request saved by SetPackQuestRequest; it is handed to the next notice or decides
	/// whether GUIManager runs its main-quest check at once.
	/// </summary>
	bool m_bSetPackQuestReq = false;
	bool m_bPressFishing = false;
	
	// singleton
	protected static PopupLanding	m_instance = null;

	public static PopupLanding GetInstance()
	{
		if ( null == m_instance )
		{
			m_instance = CUtility.Instantiate<PopupLanding>("Prefab/Popup/Popup Landing");
		}
		
		return m_instance;		
	}
	
	public static void DelInstance()
	{
		if ( null != m_instance )
		{
			m_instance.Destroy();
			m_instance = null;
		}
	}

	public static bool IsExist()
	{
		return ( m_instance != null );
	}

	/// <summary>
	/// Unlike GetInstance, gives a new popup on each call without storing it in the singleton
	/// field.
	/// </summary>
	public static PopupLanding CreateInstance()
	{
		PopupLanding instance = CUtility.Instantiate<PopupLanding>("Prefab/Popup/Popup Landing");
		return instance;
	}

	public void ShowModal(Camera cam, Transform parent, UIInputEx recv, Type type )
	{
		// Same as the full overload with no UIGroup.
		ShowModal(null, cam, parent, recv, type);
	}

	public void ShowModal ( UIGroup ui, Camera cam, Transform parent, UIInputEx recv, Type type )
	{
		base.ShowModal( ui, cam );
		transform.parent	= parent;

		// OK presses go to recv, not to this popup, unless recv is this popup as in the ShowGlobal
		// paths.
		m_buttonOK.scriptToInvokeEx		= recv;

		// Every section, the frame, the particle camera and the star are reset first, so a reused
		// popup shows only what the new type turns on.
		m_objectLevelUp.SetActiveRecursively( false );
		m_objectNewPoint.SetActiveRecursively( false );
		m_objectQuest.SetActiveRecursively( false );
		m_objectCheck.SetActiveRecursively( false );
		m_objectItem.SetActiveRecursively( false );
		m_objectEvent.SetActiveRecursively( false );
		m_objectBling.SetActiveRecursively( false );
        m_imageLayout.Hide(true);

		m_CameraParticle.gameObject.SetActiveRecursively(false);

		
		m_imageStar.gameObject.active = false;

		Curtain.Create( cam, transform, 10.0f ).SetAlpha( 0.3f );

		// Quest and LevelUp use the frame and the star, and only LevelUp starts the particle
		// camera. NewPoint uses only the frame. CheckKeepnet and CheckMyBag share one section with
		// different texts. Item and EventItem add the bling object and the star. EventFish hides
		// the event icon, while EventItem hides the event image instead.
		if( type == Type.Quest )
		{
			m_objectQuest.SetActiveRecursively( true );
            m_imageLayout.Hide(false);
			m_imageStar.gameObject.active = true;
		}
		else if( type == Type.LevelUp )
		{
			m_objectLevelUp.SetActiveRecursively( true );
            m_imageLayout.Hide(false);

			m_imageStar.gameObject.active = true;

			m_CameraParticle.gameObject.SetActiveRecursively(true);
		}
		else if( type == Type.NewPoint )
		{
			m_objectNewPoint.SetActiveRecursively( true );
			m_textPointDesc.Text = "A new fishery has opened!";
            m_imageLayout.Hide(false);
		}
		else if( type == Type.CheckKeepnet )
		{
			m_objectCheck.SetActiveRecursively( true );
			m_textCheckTitle.Text	= "Make space in your keepnet!";
			m_textCheckComment.Text = "Your keepnet is full!";
		}
		else if( type == Type.CheckMyBag )
		{
			m_objectCheck.SetActiveRecursively( true );
			m_textCheckTitle.Text	= "Your bag is full!";
			m_textCheckComment.Text = "You cannot store any more items\nin your bag.";
		}
		else if( type == Type.Item )
		{
			m_objectBling.SetActiveRecursively( true );
			m_objectItem.SetActiveRecursively( true );

			m_imageStar.gameObject.active = true;
		}
		else if( type == Type.EventFish )
		{
			m_objectEvent.SetActiveRecursively( true );
			m_textEventType.Text = "Event fish caught!";
			m_textEventNotice.Text = "Check the announcement\non the main page.";

			m_imageEventIcon.gameObject.active = false;
		}
		else if( type == Type.EventItem )
		{
			m_objectBling.SetActiveRecursively( true );
			m_objectEvent.SetActiveRecursively( true );
			m_textEventType.Text = "Event item acquired!";
			m_textEventNotice.Text = "Check the announcement\non the main page.";

			m_imageStar.gameObject.active	= true;
			m_imageEvent.gameObject.active	= false;
		}


		m_type				= type;
	}

	public void ShowButton( bool isShow )
	{
		m_buttonOK.Hide(!isShow);
	}

	public void SetLevel( int level )
	{
		m_textLevel.Text		= level.ToString();
		m_textLevelupDesc.Text	= "You received a gift\nfor leveling up in your mailbox.";
	}

	public void SetEventFish( string title )
	{
		m_textEventTitle.Text = title;
	}

	/// <summary>
	/// Looks up the item master by id only for its 2D image name, which fills the event icon that
	/// EventItem keeps visible.
	/// </summary>
	public void SetEventItem( string title, long id )
	{
		m_textEventTitle.Text = title;

		_FISHING_ITEM_MAST im = ItemData.Get(id);
		CUtility.SetIconItemTexture(m_imageEventIcon, im.str2dImgName);
	}

	/// <summary>
	/// Turns the fishery id into its name through RegionData.
	/// </summary>
	public void SetNewPointName ( int fisheryID )
	{
		_FISHING_FisheryPointMastInfo fpi		= RegionData.GetFisheryPoint( fisheryID );

		SetNewPointName( fpi.strFisheryName );
	}

	protected void SetNewPointName( string name )
	{		
		m_textPointName.Text	= name;
	}

	/// <summary>
	/// Gold and cash kinds go to their own setters. Other items show their name, level and the
	/// grade sprite whose index equals nItemGrade. For count items, a count of -1 shows
	/// m_imageItemMujehan in place of a number, while e.g. 3 shows "3". Items without a count hide
	/// both.
	/// </summary>
	public void SetItem( long id, int count )
	{
        SoundManager.GetInstance().Play("fish_gacha_normal_show");

		if( ItemData.IsKindGold(id) )
		{
			SetItemGold(id, count);
		}
		else if( ItemData.IsKindCash(id) )
		{
			SetItemCash(id, count);
		}
		else
		{
			_FISHING_ITEM_MAST im	= ItemData.Get(id);
			

			m_textItemName.Text		= im.strItemName;
			m_textItemGrade.Text	= string.Empty;
			m_textItemLevel.Text	= "Lv." + im.nLevel;

			CUtility.SetIconItemTexture(m_imageItemIcon, im.str2dImgName);			
			for( int i=0; i<m_imageGrades.Length; ++i )
			{
				m_imageGrades[i].Hide(!(im.nItemGrade == i));
			}

			if( ItemData.HasCount(im) )
			{
				if( -1 == count )
				{
					m_imageItemMujehan.gameObject.active = true;
					m_textItemCount.gameObject.active = false;
				}
				else
				{
					m_imageItemMujehan.gameObject.active = false;
					m_textItemCount.gameObject.active = true;

					m_textItemCount.Text	= count.ToString();
				}
			}
			else
			{
				m_textItemCount.gameObject.active		= false;
				m_imageItemMujehan.gameObject.active	= false;
			}

			m_textGold.gameObject.SetActiveRecursively(false);
			m_textCash.gameObject.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Shows the amount in gold colour and hides grade, level, count and the cash text; SetItemCash
	/// mirrors this for cash.
	/// </summary>
	private void SetItemGold(long id, int count)
	{
		_FISHING_ITEM_MAST im	= ItemData.Get(id);

		m_textItemName.Text		= im.strItemName;
		m_textGold.Text			= GameConst.m_colorGoldMoney + count;

		CUtility.SetIconItemTexture(m_imageItemIcon, im.str2dImgName);

		m_textItemGrade.gameObject.SetActiveRecursively(false);
		m_textItemLevel.gameObject.active		= false;
		m_textItemCount.gameObject.active		= false;
		m_imageItemMujehan.gameObject.active	= false;

		m_textCash.gameObject.SetActiveRecursively(false);
	}

	private void SetItemCash(long id, int count)
	{
		_FISHING_ITEM_MAST im	= ItemData.Get(id);

		m_textItemName.Text		= im.strItemName;
		m_textCash.Text			= GameConst.m_colorCashMoney + count;

		CUtility.SetIconItemTexture(m_imageItemIcon, im.str2dImgName);

		m_textItemGrade.gameObject.SetActiveRecursively(false);
		m_textItemLevel.gameObject.active		= false;
		m_textItemCount.gameObject.active		= false;
		m_imageItemMujehan.gameObject.active	= false;

		m_textGold.gameObject.SetActiveRecursively(false);
	}

	public override void Update ()
	{
		base.Update ();

		if(m_imageStar.gameObject.active)
		{
			// Spins the star 200 degrees per second around z, scaled by deltaTime so speed doesn't
			// depend on frame rate.
			m_imageStar.transform.Rotate(Vector3.forward * Time.deltaTime*200.0f);
		}
	}

	/// <summary>
	/// Opens a level-up notice on a fresh global view and keeps nNewOpenFishery, so the OK handler
	/// can follow it with a new-fishery notice.
	/// </summary>
	public void ShowGlobal(int nLevel, int nNewOpenFishery)
	{
		m_objectGlobalView = SceneUtility.CreateGlobalView(true);
		m_nNewOpenFishery = nNewOpenFishery;

		// Particle camera depth 99 is above the global view camera's 90, so level-up particles
		// draw over the popup.
		m_CameraParticle.depth = 99.0f;


		Camera c = m_objectGlobalView.GetComponent<Camera>();
		c.depth = 90.0f;

		ShowModal(c, m_objectGlobalView.transform, this, Type.LevelUp);
		SetLevel(nLevel);
	}

	public void ShowGlobalNewFishery(int nNewOPenFishery)
	{
		m_objectGlobalView = SceneUtility.CreateGlobalView(true);

		Camera c = m_objectGlobalView.GetComponent<Camera>();
		ShowModal(c, m_objectGlobalView.transform, this, Type.NewPoint);
		SetNewPointName(nNewOPenFishery);

		// Zero ends the chain: OK on this notice goes on to the quest check instead of opening
		// another notice.
		m_nNewOpenFishery = 0;
	}

	public override void OnInputEx ( GameObject go )
	{
		if( go.name == "PopupLanding Button OK" )
		{
			// A level-up is confirmed through GameGlobal's PSLU calls before the view goes away.
			if (m_type == Type.LevelUp)
			{
				GameGlobal.PSLU_Enable(this);
				GameGlobal.PSLU_Show();
			}

			if( null != m_objectGlobalView )
			{
				SceneUtility.DestroyGlobalView(m_objectGlobalView);
				m_objectGlobalView = null;
				// After DelInstance this object's saved fields are still read, and GetInstance
				// builds a fresh popup for the new fishery, which receives the saved quest
				// request.
				DelInstance();

				if (m_nNewOpenFishery != 0)
				{		
					GetInstance().ShowGlobalNewFishery(m_nNewOpenFishery);

					if (m_bSetPackQuestReq)
					{
						GetInstance().SetPackQuestRequest(m_bPressFishing);
					}
				}
				else
				{
					// With no fishery waiting, the main-quest check is flagged and runs at once
					// only when the saved request had bPressFishing set.
					if(GUIManager.GetInstance() != null)
					{
						GUIManager.GetInstance().m_bCheckMainQuest = true;

						if (m_bPressFishing)
						{
							GUIManager.GetInstance().CheckMainQuestRequest();
						}
					}
				}
			}

			// A waiting sub-quest opens its content popup as in progress at z 100, then is cleared
			// so it shows once. If the prefab fails to load, the popup is skipped but the
			// sub-quest is still cleared.
			if (GameState.subQuest != null)
			{
				_FISHING_QuestMastInfo _quest = QuestData.GetQuestInfo(GameState.subQuest.nSubQuestId);
				GameObject prefabOBJ = (GameObject)Resources.Load("Prefab/Popup/Popup Quest Content");
				if (prefabOBJ != null)
				{
					GameObject obj = (GameObject)Instantiate(prefabOBJ);
					obj.GetComponent<PopupQuestContent>().ShowGlobal(_quest, 0, QuestListItemData.QUEST_STATE.ING);
					obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, 100f);
					obj.GetComponent<PopupQuestContent>().SetSubQuestStartNpc();
					if (GUIManager.GetInstance() != null)
					{
						obj.GetComponent<PopupQuestContent>().SetPackQuestRequest(false);
					}
				}

				GameState.subQuest = null;
			}		
		}
	}

	/// <summary>
	/// Only stores the request; it is acted on when OK is pressed on a global notice.
	/// </summary>
	public void SetPackQuestRequest(bool bPressFishing)
	{
		m_bPressFishing = bPressFishing;
		m_bSetPackQuestReq = true;
	}
}

/*
 * Runs the achievement screen. It sets up the shared top menu and money panels, stretches the list
 * to the background height, and fills a scroll list with one AchievementListItem per achievement
 * of the chosen world. BuildList sizes the list to the world's achievement count, initializes each
 * row, moves newly completed achievements to the top and selects the first row. When connected,
 * the screen asks the server for achievement data and shows a loading popup until OnNetAchieveInfo
 * refreshes every row; a selection reply updates which row shows as selected. Closing returns to
 * the previous scene, or re-enters a fishery through the server when the player came from one.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class AchievementScene : MonoBehaviourEx
{
	/// <summary>
	/// Values are compared with the nWorld field of master records, cast to int.
	/// </summary>
	private enum WorldType
	{
		None = 0,
		World1,
		World2,		
	}
	private const float popupLoadingZ = 100.0f;
	private const float PackMoneyOffset = 230.0f;

    public Camera uiCamera;
	public UIGroup ui;
	public SimpleSprite imageBg;
    public UIRadioBtn buttonWorld1;
    public UIRadioBtn buttonWorld2;
	public UIScrollListEx listAchievements;
	public GameObject achievementListItemPrefab;
	public PackedSprite imageListBg;
	
	/// <summary>
	/// The row whose comment is expanded, or null when none is; OnSelect toggles it.
	/// </summary>
	private AchievementListItem itemSelected;
	private WorldType curWorldType;
	
    private void Awake()
    {
		SceneUtility.Awake();
		
        // Both packs are created under this scene and then moved to fixed z depths: 300 for the
        // top menu and 200 for the money panel.
        PackTopMenu.Create( transform , uiCamera , this, PackTopMenu.Layout.Achievement );
		PackTopMenu.instance.transform.localPosition = new Vector3( PackTopMenu.instance.transform.localPosition.x,
                                                                    PackTopMenu.instance.transform.localPosition.y,
                                                                    300.0f );

		PackMoney.Create( transform , uiCamera , null , GameGlobal.me, PackMoney.Layout.Achievement );
		PackMoney.instance.transform.localPosition = new Vector3( PackMoney.instance.transform.localPosition.x,
		                                                          PackMoney.instance.transform.localPosition.y,
		                                                          200.0f );
		PackMoney.instance.SetLayout( PackMoney.Layout.Achievement , PackMoneyOffset );
	}
	
    private void Start()
    {
        // Marks this scene as the open sub scene; OnButtonClose clears it again.
        GameState.m_strPreviousSubScene = "AchievementScene";
        SceneUtility.BackgroundAvatarCamera( false , false , false );
		SceneUtility.Start(this);

		GameGlobal.PNF_Set( transform , uiCamera , null , 200 );
		
		// Background
		imageBg.renderer.sharedMaterial.mainTextureScale = new Vector2( imageBg.width / imageBg.pixelDimensions.x , imageBg.height / imageBg.pixelDimensions.y );
		
		// List
		float imageListHeight = imageListBg.height;
		// The list background becomes the screen background height minus 80, and the scroll view
		// keeps the gap it had to that background. For example, a 600 background with a 500
		// viewable area (gap 100) on a 900-high screen gives an 820 background and a 720 viewable
		// area. The list then moves down by half of the 220 growth, and the slider is lengthened
		// by 220.
		imageListBg.height = imageBg.height - 80.0f;
		float listHeight = listAchievements.viewableArea.y;
		float difference = imageListHeight - listHeight;
		listAchievements.viewableArea.y = imageListBg.height - difference;
		listAchievements.transform.localPosition = new Vector3( listAchievements.transform.localPosition.x , listAchievements.transform.localPosition.y - ( listAchievements.viewableArea.y - listHeight ) / 2.0f , listAchievements.transform.localPosition.z );
		if( null != listAchievements.slider )
		{
			listAchievements.slider.width += ( listAchievements.viewableArea.y - listHeight );
		}

        buttonWorld1.spriteText.Text = "Fish Island Achievements";
        buttonWorld2.spriteText.Text = "The Lost Land of the Gods\nAchievements";
        // The second world's button is disabled when no master record belongs to that world.
        if( 0 == GetAchievementCount( WorldType.World2 ) )
        {
            buttonWorld2.controlIsEnabled = false;
        }
        // The list is built from local data first; when connected, the server reply refreshes
        // these rows in place.
        BuildList( WorldType.World1 );
		
		// Request Data
		if( !Global.Debugging && NetFish.instance.IsConnected() )
		{
			// The popup is closed again in OnNetAchieveInfo.
			ShowPopupLoading( true );
			RequestData();
		}

		SoundManager.GetInstance().Play("fish_main_bg" , true , true , true );
    }
	
    private void OnDestroy()
    {
    }
	
    private void Update()
    {
		SceneUtility.Update();
    }
	
    private void OnGUI()
    {
		SceneUtility.OnGUI();
	}
	
    #region Request Data

    private void RequestData()
    {
        NetFish.instance.Send_GetAchieveInfo();
    }

    #endregion
	
	#region UI

	/// <summary>
	/// Creates the popup only if none exists and removes it only if one does, so repeated calls do
	/// not stack popups.
	/// </summary>
	public void ShowPopupLoading( bool show )
	{
		if (show) {
						if (!PopupLoading.IsExist()) {
								PopupLoading.Create (uiCamera, popupLoadingZ);
						}
				} else if (PopupLoading.IsExist ()) {
						PopupLoading.DelInstance ();
				}
	}

    /// <summary>
    /// Counts master records of the given world with the same filter BuildList uses to fill rows,
    /// so the row count and the filled rows line up.
    /// </summary>
    private int GetAchievementCount(WorldType worldType)
    {
        int result = 0;

        foreach (_FISHING_AchieveMastInfo mast in AchieveData.GetMastData())
        {
            if (mast.nWorld == (int)worldType)
            {
                result++;
            }
        }

        return result;
    }

    private void BuildList(WorldType worldType)
    {
        curWorldType = worldType;

        // 리스트 크기 조정
        int chilren = GetAchievementCount(worldType);
        // Rows are reused: surplus rows are removed from the end and missing ones are created from
        // the prefab.
        if (chilren < listAchievements.Count)
        {
            int removeChildren = (listAchievements.Count - chilren);
            for (int i = 0; i < removeChildren; i++)
            {
                listAchievements.RemoveItem(listAchievements.Count - 1, true);
            }
        }
        else if (chilren > listAchievements.Count)
        {
            int overChildren = (chilren - listAchievements.Count);
            for (int i = 0; i < overChildren; i++)
            {
                listAchievements.CreateItem(achievementListItemPrefab);
            }
        }

        // 리스트 아이템 이미지 구성
        AchievementListItem item = null;
        int index = 0;
        foreach (_FISHING_AchieveMastInfo mast in AchieveData.GetMastData())
        {
            if (mast.nWorld == (int)worldType)
            {
                // Rows are filled in master-data order; the index advances only on matching
                // records.
                item = listAchievements.GetItem(index++) as AchievementListItem;
                if (null != item)
                {
                    item.Init(mast);
                }
            }
        }

        // 이전에 완료하지 못했던 업적 중에서 완료된 것이 있으면 리스트 상단에 표시한다.
        foreach (int id in AchieveData.GetNewAchieveCompleted((int)worldType))
        {
            // Each newly completed id is searched across all rows. A match is removed without
            // destroying it and reinserted at index 0, so ids later in the enumeration end up
            // above earlier ones.
            for (int i = 0; i < listAchievements.Count; i++)
            {
                item = listAchievements.GetItem(i) as AchievementListItem;
                if (null != item && item.Id == id)
                {
                    listAchievements.RemoveItem(i, false);
                    listAchievements.InsertItem(item, 0);
                    item.IsNew = true;
                }
            }
        }
        // The new list is cleared after display, so the same completions are not raised to the top
        // again next time.
        AchieveData.ClearNewAchieveCompleted((int)worldType);
        // Selects the top row, which is a newly completed one when any exist, and lets OnSelect
        // expand its comment.
        listAchievements.SetSelectedItem(0);
		
		OnSelect();
    }
	
	public void OnSelect()
	{
		// Selecting a different row collapses the old one and expands the new one. Selecting the
		// row already tracked collapses it and leaves nothing expanded. Rows change height in both
		// cases, so positions are recomputed.
		AchievementListItem item = listAchievements.SelectedItem as AchievementListItem;
		if( null != item )
		{
			if( itemSelected != item )
			{
				if( null != itemSelected )
				{
					itemSelected.ShowComment( false );
				}
				item.ShowComment( true );
				itemSelected = item;
				
				listAchievements.RepositionItems();
			}
			else
			{
				if( null != itemSelected )
				{
					itemSelected.ShowComment( false );
				}
				
				itemSelected = null;
				
				listAchievements.RepositionItems();
			}
		}
	}

    #endregion

    #region Network

    /// <summary>
    /// Handles the achievement info reply: every row re-reads its progress, then the loading popup
    /// closes.
    /// </summary>
    public override bool OnNetAchieveInfo(CYLERIX_FISHING_User_AchieveInfoToC msg)
    {
		RefreshList();
		ShowPopupLoading( false );
        return true;
    }

    public override bool OnNetAchieveSelected(CYLERIX_FISHING_User_AchieveSelectedToC msg)
    {
        // A result of 0 counts as success. Each row is marked selected only if its id matches the
        // reply's id, which also clears the previous selection.
        if (0 == msg.nResult)
        {
            AchievementListItem item = null;
            for (int i = 0; i < listAchievements.Count; i++)
            {
                item = listAchievements.GetItem(i) as AchievementListItem;
                if (null != item)
                {
                    item.SetSelected(item.Id == msg.nId);
                }
            }
        }
        return true;
    }

    #endregion
	
	public override void OnInputEx( GameObject go )
	{
		// Top menu controls are recognized by a name prefix, and the close button by a name
		// suffix.
		if( go.name.StartsWith( "PTM" ) )
		{
			OnInputEx_PackTopMenu( go );
		}
	}
	
	public void OnInputEx_PackTopMenu( GameObject go )
	{
		if( go.name.EndsWith( "Close" ) )
		{
			OnButtonClose();
		}
    }

	public void OnButtonClose()
	{
		SoundManager.GetInstance().Play("fish_popup_close" , false , false , false);

		GameState.m_strPreviousSubScene = string.Empty;
		// The way back from a fishery depends on it. A special map fishery or an active
		// competition id returns to the world map with the matching flag set. Otherwise the scene
		// asks the server to enter the fishery again and waits behind the loading popup.
		if( "LoadFisheryScene" == GameState.m_strPreviousScene )
		{
			bool bSpecial = false;
			foreach( CYLERIX_FISHING_SpecialMapInfo si in WorldMapData.m_specialMap )
			{
				if( si.nFisheryId == GameState.m_selectedFisheryPoint )
				{
					bSpecial = true;
					break;
				}
			}

			if( bSpecial )
			{
				CWorldMapScene.m_bSpecial = true;
				SceneUtility.LoadLevel("NewWorldMapScene");
			}
			else if( GameState.m_nCompetitionId != 0 )
			{
				CWorldMapScene.m_bCompetition = true;
				SceneUtility.LoadLevel("NewWorldMapScene");
			}
			else
			{
				NetFish.instance.Send_Enter_FisheryInfo( GameState.m_selectedFisheryPoint , 0 );
				if( !PopupLoading.IsExist() )
				{
					ShowPopupLoading( true );
				}
			}
		}
		else
		{
			SceneUtility.LoadLevel( GameState.m_strPreviousScene );
		}
	}
	
    public void OnButtonWorld1()
    {
        // Rebuilding only on a change of world keeps the current list and selection when the
        // active tab is pressed again.
        if (curWorldType != WorldType.World1)
        {
			BuildList( WorldType.World1 );
        }
    }
       
    public void OnButtonWorld2()
    {
        if (curWorldType != WorldType.World2)
        {
			BuildList( WorldType.World2 );
        }
    }
	
    /// <summary>
    /// Rows are refreshed in place without reordering; clearing itemSelected first makes OnSelect
    /// expand the currently selected row again.
    /// </summary>
    private void RefreshList()
    {
        AchievementListItem item = null;
        for (int i = 0; i < listAchievements.Count; i++)
        {
            item = listAchievements.GetItem(i) as AchievementListItem;
            if (null != item)
            {
                item.Refresh();
            }
        }
		
        itemSelected = null;
        OnSelect();
    }
}

/*
 * Shows a popup listing special fisheries of one kind (type 4 when bNewPremium is true, type 2
 * otherwise) from WorldMapData.m_specialMap, with details for the selected one. ShowModal is the
 * entry point: it subscribes FileLoadComplete, picks the NPC number and calls SetData. SetData
 * fills the list, selects a row and reports expired tickets. Row clicks go through
 * OnSelectListItem to ShowSpecialInfo, which sets the buttons, texts, catch count and leader, and
 * asks ResourceManager for the boss fish model. FileLoadComplete then places that model under
 * m_mainPopup. m_curSpecialMap and m_pointMast carry the current selection to the button handlers,
 * and DelInstance unsubscribes and destroys the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CSpecialPopup : MonoBehaviour
{
	public UIButtonExt		m_btnTicket;
	public UIButtonExt		m_btnEnter;
	public UIButtonExt		m_btnCannotJoin;
	public SpriteText		m_FisheryName;
	public SpriteText		m_explainText;
	public SpriteText		m_conditionText;
	public SpriteText		m_BossFishName;
	public SpriteText		m_CatchedText;
	public SimpleSprite	m_ssSpecialFishery;
	
	public CScrollList	m_listCtrl;
	public UIScrollList 	m_explainScroll;
	
	public GameObject 	m_listItem;
	public GameObject	m_npc;
	public GameObject	m_periodInfo;
	
	public CAlign			m_align;
	
	public GameObject	m_ticketBuyPopup;
	public GameObject	m_mainPopup;
	
	public SimpleSprite	m_ssUserPhoto;
	public SpriteText		m_stUserName;
	
	private GameObject	m_fish;
	public Camera		m_camera;
	private bool		m_bCatched;
	
	/// <summary>
	/// Current selection, set by SetData and OnSelectListItem and read by OnBtnGoFishery,
	/// SetRankUser and OnBtnUser.
	/// </summary>
	public CYLERIX_FISHING_SpecialMapInfo	m_curSpecialMap;
	
	/// <summary>
	/// Set by ShowSpecialInfo, and set even when the lookup gives null; OnBtnCatchInfo passes it
	/// on.
	/// </summary>
	private _FISHING_FisheryPointMastInfo	m_pointMast;
	
	/// <summary>
	/// Tag passed to LoadHab; FileLoadComplete ignores completions carrying any other tag.
	/// </summary>
	string					m_strScriptName		= "WorldMapPopup";
	
	private Color	m_itemTextColor = new Color(0.4117647f, 0.2666667f, 0.6431373f, 1.0f);
	private Color	m_selectLevelColor = new Color(0.7921569f, 0.6039216f, 1.0f, 1.0f);

	/// <summary>
	/// Start turns this into the NPC texture name, so 3 gives "npc3"; ShowModal sets 6 for new
	/// premium and 3 otherwise.
	/// </summary>
	private int		m_nNpc = 3;
	
    protected static CSpecialPopup m_instance = null;
    /// <summary>
    /// Lazy singleton: the first call instantiates the popup prefab and later calls return the same
    /// object until DelInstance clears it.
    /// </summary>
    public static CSpecialPopup GetInstance()
    {
        if (null == m_instance)
        {
			m_instance = CUtility.Instantiate<CSpecialPopup>("Prefab/Popup/Popup Special");
        }
        return m_instance;
    }
    /// <summary>
    /// Clearing the static reference lets the next GetInstance build a fresh popup.
    /// </summary>
    public static void DelInstance()
    {
        if (null != m_instance)
        {
            m_instance.Destroy();
            m_instance = null;
        }
        else
        {
        }
    }
	public static bool IsExist()
	{
		if (null != m_instance)	return true;
		return false;
	}
    /// <summary>
    /// Removes the load handler and fish model before the GameObject goes, so the ResourceManager
    /// event holds no handler of a destroyed popup.
    /// </summary>
    public virtual void Destroy()
    {
        ReleaseHandler();
        Destroy(gameObject);
    }

    /// <summary>
    /// Sets the NPC texture and slides the NPC to x 528.2346. When connected, it creates the money
    /// pack if none exists and sets its z to -10.
    /// </summary>
    void Start()
    {
		string	strNpc = "npc" + m_nNpc.ToString();	
		CUtility.SetTexture(m_npc.GetComponent<SimpleSprite>(), strNpc);
		MoveObject(m_npc, 528.2346f);
		
            if (NetFish.instance.IsConnected())
            {
                if (!PackMoney.IsExist())
                {
                    PackMoney.Create(transform, m_camera, null, GameGlobal.me, PackMoney.Layout.Left);
                }
                PackMoney.instance.transform.localPosition = new Vector3(
                    PackMoney.instance.transform.localPosition.x,
                    PackMoney.instance.transform.localPosition.y, -10);
            }
    }

    /// <summary>
    /// Close button: plays the click sound, removes the money pack, tells the world map to show its
    /// top menu again, then destroys this popup.
    /// </summary>
    private void OnPopupX()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);
		
		if (PackMoney.IsExist())
		{
			PackMoney.Destroy();
		}
		
		GameObject	objWorldMap = GameObject.Find("WorldMap");
		if (null != objWorldMap)
		{
			objWorldMap.SendMessage("ShowTopMenu", true);
		}
		
        DelInstance();
    }

    /// <summary>
    /// Returns before subscribing when disconnected, so the list stays unfilled and no fish load is
    /// handled.
    /// </summary>
    public void ShowModal(Camera cam, _FISHING_FisheryPointMastInfo selectPointMast, bool bNewPremium)
    {
        m_camera = cam;
        m_align.SetCamera(cam);
		
		if (NetFish.instance.IsDisconnected())
			return;
	
        ResourceManager.GetInstance().m_loadHabEventHandler += this.FileLoadComplete;
        
		if (bNewPremium == true)
			m_nNpc = 6;
		else
			m_nNpc = 3;
		
		SetData(selectPointMast, bNewPremium);
    }
	
	/// <summary>
	/// Builds the rows first, so row indices exist before one is selected and coloured.
	/// </summary>
	public void SetData(_FISHING_FisheryPointMastInfo selectPointMast, bool bNewPremium)
	{
		InsertListItem(bNewPremium);

		// 기본적으로 게임을 했던 낚시터를 찾아서 보여준다.
		int	nIndex = 0;
		UIListItem	focusItem = null;
		foreach (CYLERIX_FISHING_SpecialMapInfo specialMap in WorldMapData.m_specialMap)
		{
			if (selectPointMast != null)
			{
				_FISHING_FisheryPointMastInfo pointMast = RegionData.GetFisheryPoint(specialMap.nFisheryId);
				if (bNewPremium == true)
				{
					if (pointMast.nFisheryType != 4)
						continue;
					
					if (selectPointMast.nFisheryId == specialMap.nFisheryId)
					{
						m_listCtrl.SetSelectedItem(nIndex);
						focusItem = (UIListItem)(m_listCtrl.GetItem(nIndex));
						// State 3 is the selected look, the same one OnSelectListItem applies;
						// rows reset to state 0 there.
						focusItem.SetState(3);
						ShowSpecialInfo(specialMap);
						m_curSpecialMap = specialMap;
						break;
					}
				}
				else
				{
					if (pointMast.nFisheryType != 2)
						continue;
					
					if (selectPointMast.nFisheryId == specialMap.nFisheryId)
					{
						m_listCtrl.SetSelectedItem(nIndex);
						focusItem = (UIListItem)(m_listCtrl.GetItem(nIndex));
						focusItem.SetState(3);
						ShowSpecialInfo(specialMap);
						m_curSpecialMap = specialMap;
						break;
					}
				}
			}
			else
			{
				if (bNewPremium == true)
				{
					_FISHING_FisheryPointMastInfo pointMast = RegionData.GetFisheryPoint(specialMap.nFisheryId);
					if (pointMast.nFisheryType == 4)
					{
						if (m_listCtrl.Count > 0)
						{
							m_listCtrl.SetSelectedItem(0);
							focusItem = (UIListItem)(m_listCtrl.GetItem(0));
							focusItem.SetState(3);
							ShowSpecialInfo(specialMap);
							m_curSpecialMap = specialMap;
							break;
						}
					}
				}
				else
				{
					// With no map passed and not new premium, the first entry of m_specialMap is
					// shown and row 0 is selected.
					if (m_listCtrl.Count > 0)
					{
						m_listCtrl.SetSelectedItem(0);
						focusItem = (UIListItem)(m_listCtrl.GetItem(0));
						focusItem.SetState(3);
						ShowSpecialInfo(specialMap);
						m_curSpecialMap = specialMap;
						break;
					}
				}
			}
			nIndex++;
		}
		
		// Gives the focused row the selected text colours, as OnSelectListItem does for clicked
		// rows.
		if (focusItem != null)
		{
			((SpriteText)focusItem.transform.FindChild("FisheryName").GetComponent<SpriteText>()).SetColor(Color.white);
			((SpriteText)focusItem.transform.FindChild("OpenLevel").GetComponent<SpriteText>()).SetColor(m_selectLevelColor);
		}
		
		// Joins the names of expired maps with ", ", so two expired maps named A and B give "A, B"
		// for one ticket-end message.
		string	strExpiredFishery = string.Empty;
		foreach (CYLERIX_FISHING_SpecialMapInfo specialMap in WorldMapData.m_specialMap)
		{
			if (specialMap.bExpired == true)
			{
				if (strExpiredFishery != string.Empty)
					strExpiredFishery += ", ";
				
				_FISHING_FisheryPointMastInfo pointMast = RegionData.GetFisheryPoint(specialMap.nFisheryId);
				strExpiredFishery += pointMast.strFisheryName;
			}
		}
		
		if (strExpiredFishery != string.Empty)
		{
			ShowTicketEndPopup(strExpiredFishery);
		}
	}

    /// <summary>
    /// Handles finished loads for this popup's tag, and only fish resources. It replaces any
    /// previous model with the new one and releases the loaded asset.
    /// </summary>
    void FileLoadComplete(Object returnObj, eResourceType type, long id, string scriptName)
    {
	if (m_strScriptName != scriptName)
	{
		return;
	}
	
        if (type == eResourceType.Fish)
        {
            if (returnObj == null)
            {
                return ;
            }
            if (m_fish != null)
            {
                Destroy(m_fish);
                m_fish = null;
            }
            m_fish = (GameObject)Instantiate(returnObj);
            ResourceManager.GetInstance().UnLoadHab(returnObj.name, scriptName);
            FishAI fishAI = (FishAI)m_fish.GetComponent("FishAI");
            // The model gets no fish type and its animation is disabled.
            fishAI.fishType = eFishType.eNone;
            Animation animation = (Animation)fishAI.animationTarget;
            if (null != animation)
            {
                animation.enabled = false;
            }
			
			// m_bCatched comes from ShowSpecialInfo: an uncaught boss shows black, a caught one
			// shows white.
			if (m_bCatched == false)
				fishAI.SetMaterialColor(Color.black);
			else
				fishAI.SetMaterialColor(Color.white);
			
            if (m_fish != null)
            {

            }
            else
            {
                Debug.LogError("m_fish is null");
            }
            if (m_mainPopup != null)
            {

            }
            else
            {
                Debug.LogError("m_mainPopup is null");
            }
			
			

            // Parenting to m_mainPopup makes the model slide with the main panel when
            // ShowTicketPopup moves it.
            m_fish.transform.parent = m_mainPopup.transform;
            m_fish.transform.Rotate(new Vector3(0, 270, 0));
			m_fish.transform.localScale = new Vector3(200f, 200f, 200f);
			m_fish.transform.localPosition = new Vector3(241f, 181.0274f, -100);
        }
    }

    /// <summary>
    /// Waits one frame, then requests the "Foxface" fish under this object's name as the tag.
    /// </summary>
    IEnumerator LoadDefaultFish()
    {
        yield return null;
        ResourceManager.GetInstance().LoadHab(eResourceType.Fish, "Foxface", gameObject.name);
    }

    /// <summary>
    /// Sets the fish material back to white before destroying the model, then drops the references
    /// to the buttons and texts.
    /// </summary>
    void ReleaseHandler()
    {
        ResourceManager.GetInstance().m_loadHabEventHandler -= this.FileLoadComplete;
        if (m_fish != null)
        {
        	FishAI fishAI = (FishAI)m_fish.GetComponent("FishAI");
        	fishAI.SetMaterialColor(Color.white);
			
            Destroy(m_fish);
            m_fish = null;
        }
		
        m_btnTicket = null;
        m_btnEnter = null;
		m_btnCannotJoin = null;
        m_FisheryName = null;
        m_explainText = null;
        m_conditionText = null;
		
		m_ssSpecialFishery = null;
    }

    /// <summary>
    /// Opens the ticket purchase panel and slides it into view in place of the main panel.
    /// </summary>
    void OnBtnTicketGo()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);
		
		m_ticketBuyPopup.GetComponent<CSpecialBuyTicket>().ShowPopup();
		
		ShowTicketPopup(true);
    }
	
	/// <summary>
	/// Swaps the panels by x position only: showing moves main to -1500, ticket to 0 and the NPC to
	/// 1000 off screen, and hiding moves them back.
	/// </summary>
	public void ShowTicketPopup(bool bShow)
	{
		if (bShow == true)
		{
			MoveObject(m_mainPopup, -1500);
			MoveObject(m_ticketBuyPopup, 0);
			MoveObject(m_npc, 1000);
		}
		else
		{
			MoveObject(m_ticketBuyPopup, 1000);
			MoveObject(m_mainPopup, 0);
			MoveObject(m_npc, 528.2346f);
		}
	}
	
	/// <summary>
	/// Tweens only local x, keeping y and z, over 0.5 s after a 0.5 s delay with easeOutCubic.
	/// </summary>
	private void MoveObject(GameObject obj, float fTargetX)
	{
		Hashtable	param = new Hashtable();
        Vector3	pos = obj.transform.localPosition;
        pos.x = fTargetX;
        param["position"] = pos;
        param["time"] = 0.5f; // duration
        param["easetype"] = iTween.EaseType.easeOutCubic;
		param["delay"] = 0.5f;
        param["isLocal"] = true; // local을 하면 포지션의 값이 로컬기준.
        iTween.MoveTo(obj, param);		
	}

    /// <summary>
    /// Goes to the selected fishery through the world map scene and then closes this popup; it
    /// needs m_curSpecialMap to have been set.
    /// </summary>
    void OnBtnGoFishery()
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);
		
		var	objWorldMapScene = GameObject.Find("WorldMap");
		if (objWorldMapScene != null)
		{
			var	pointMast = RegionData.GetFisheryPoint(m_curSpecialMap.nFisheryId);
			objWorldMapScene.GetComponent<CWorldMapScene>().GoFishery(pointMast);
			DelInstance();
		}
		else
		{
			ShowMsgPopup("WorlMap does NOT exist");
		}
    }
	
	/// <summary>
	/// Shows a small message popup in front of this one at local z -250.
	/// </summary>
	private void ShowMsgPopup(string strMsg)
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);		
		PopupCommonSmallMsg.GetInstance().ShowModal(m_camera, transform, strMsg);
		PopupCommonSmallMsg.GetInstance().transform.localPosition = new Vector3(0, 0, -250);
	}
	
	/// <summary>
	/// Rebuilds the list from scratch, leaving it empty when disconnected. Each row stores its map
	/// in data so OnSelectListItem can read it back. Rows without a ticket hide the "TicketOn"
	/// mark, and the level label reads like "From (LV. 10)" for open level 10.
	/// </summary>
	private void InsertListItem(bool bNewPremium)
	{
		m_listCtrl.ClearList(true);
		
		if (NetFish.instance.IsDisconnected())
			return;
		
		foreach (CYLERIX_FISHING_SpecialMapInfo specialMap in WorldMapData.m_specialMap)
		{
			var	pointMast = RegionData.GetFisheryPoint(specialMap.nFisheryId);
			if (bNewPremium == true)
			{
				if (pointMast.nFisheryType != 4)
					continue;
				
				Object	obj = (Object)m_listCtrl.CreateItem(m_listItem);
				UIListItem	item = (UIListItem)obj;
				((AutoSpriteControlBase)item).data = specialMap;
				if (specialMap.bTicket == false)
				{
					((PackedSprite)item.transform.FindChild("TicketOn").GetComponent<PackedSprite>()).Hide(true);
				}
			
				if (pointMast != null)
				{
					((SpriteText)item.transform.FindChild("FisheryName").GetComponent<SpriteText>()).Text = pointMast.strFisheryName;
					((SpriteText)item.transform.FindChild("OpenLevel").GetComponent<SpriteText>()).Text = "From (LV. " + pointMast.nOpenLevel + ")";
				}
			}
			else
			{
				if (pointMast.nFisheryType != 2)
					continue;
				
				Object	obj = (Object)m_listCtrl.CreateItem(m_listItem);
				UIListItem	item = (UIListItem)obj;
				((AutoSpriteControlBase)item).data = specialMap;
				if (specialMap.bTicket == false)
				{
					((PackedSprite)item.transform.FindChild("TicketOn").GetComponent<PackedSprite>()).Hide(true);
				}
			
				if (pointMast != null)
				{
					((SpriteText)item.transform.FindChild("FisheryName").GetComponent<SpriteText>()).Text = pointMast.strFisheryName;
					((SpriteText)item.transform.FindChild("OpenLevel").GetComponent<SpriteText>()).Text = "From (LV. " + pointMast.nOpenLevel + ")";
				}
			}
		}
		
		m_listCtrl.RepositionItems();
	}
	
    /// <summary>
    /// Resets every row to state 0 with the normal text colour, then marks the selected row, stores
    /// its map as current and shows its details.
    /// </summary>
    void OnSelectListItem()
    {
		for (int i = 0; i < m_listCtrl.Count; ++i)
		{
			var	item = (UIListItem)m_listCtrl.GetItem(i);
			((AutoSpriteBase)item).SetState(0);
			((SpriteText)item.transform.FindChild("FisheryName").GetComponent<SpriteText>()).SetColor(m_itemTextColor);
			((SpriteText)item.transform.FindChild("OpenLevel").GetComponent<SpriteText>()).SetColor(m_itemTextColor);
		}
		
		var	selectItem = (UIListItem)m_listCtrl.SelectedItem;
        ((AutoSpriteBase)selectItem).SetState(3);
		((SpriteText)selectItem.transform.FindChild("FisheryName").GetComponent<SpriteText>()).SetColor(Color.white);
		((SpriteText)selectItem.transform.FindChild("OpenLevel").GetComponent<SpriteText>()).SetColor(m_selectLevelColor);
		
		m_listCtrl.RepositionItems();
		
		m_curSpecialMap = (CYLERIX_FISHING_SpecialMapInfo)((AutoSpriteControlBase)selectItem).data;
		ShowSpecialInfo(m_curSpecialMap);
    }
	
    /// <summary>
    /// Clears the old model first, since a new one is loaded for the newly selected map.
    /// </summary>
    private void ShowSpecialInfo(CYLERIX_FISHING_SpecialMapInfo specialInfo)
    {
        if (m_fish != null)
        {
            Destroy(m_fish);
            m_fish = null;
        }
		
		var		pointMast = RegionData.GetFisheryPoint(specialInfo.nFisheryId);
		m_pointMast = pointMast;
		// An unknown fishery leaves the buttons and texts as they were.
		if (pointMast == null)
			return;
		
		m_btnTicket.Hide(true);
		m_btnEnter.Hide(true);
		m_btnCannotJoin.Hide(true);
		
		// With a ticket only Enter shows; without one, a user level below the open level shows
		// Cannot Join (level 8 against 10), and otherwise the Ticket button shows.
		if (specialInfo.bTicket == true)
		{
			m_btnEnter.Hide(false);
		}
		else
		{
			if (GameGlobal.me.m_userInfo.nLevel < pointMast.nOpenLevel)
			{
				m_btnCannotJoin.Hide(false);
			}
			else
			{
				m_btnTicket.Hide(false);
			}
		}
		
		string	strTemp = string.Empty;

		// 기간이 정해진 이벤트이면 남은시간을 표시해 줌
		if (specialInfo.bTicket == true)
		{
			m_periodInfo.SetActiveRecursively(true);
			
			// A used ticket shows its expiry date, and an unused one shows how long it stays
			// available.
			if (specialInfo.bUsed == true)
			{
				string	strPeriod = CommonClass.GetEngTextFormatFromDateTime(specialInfo.llTicketExpiredDate);
				m_conditionText.Text = Color.white + strPeriod + " (GMT +8)";
			}
			else
			{
				m_conditionText.Text = "Available " + CommonClass.GetStringFromllSecond(specialInfo.llSec);
			}
		}
		else
		{
			m_periodInfo.SetActiveRecursively(false);
		}
		
		m_FisheryName.Text = pointMast.strFisheryName;
		
		CUtility.SetTexture(m_ssSpecialFishery, pointMast.strFisheryFileName.Trim(' '));
		
		// The explanation combines the special map's name, the fishery description and the special
		// message; the scroll is repositioned to fit the new text.
		strTemp = specialInfo.strFisheryName;
		strTemp += pointMast.strFisheryDesc;
		
		strTemp += specialInfo.strMessage;
		
		m_explainText.Text = strTemp;
		m_explainScroll.RepositionItems();
		
        _FISH_TYPE_MAST typeMast = FishData.GetTypeMaster(pointMast.nBossFishType);
		if (typeMast == null) return ;		
		// m_bCatched must be set before the model load is requested below, since FileLoadComplete
		// reads it to choose the colour.
		m_bCatched = false;
		
		foreach (_CatchedFishInfo catchedFishInfo in GameGlobal.me.m_userInfo.lstFishingLogInfo)
		{
			if (catchedFishInfo.nFishType == typeMast.nFishType)
			{
				m_bCatched = true;
				break;
			}
		}
		
		m_BossFishName.Text = typeMast.strFishName;
		if (!string.IsNullOrEmpty(typeMast.str3dImgName) && typeMast.str3dImgName != string.Empty)
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Fish, typeMast.str3dImgName, m_strScriptName);
		}
		
		// Fish whose type is not a collection type are removed from the total. A fish counts as
		// caught if this fishery's log marks its ID true, so 5 fish with 1 non-collection and 2
		// caught give "Caught 2/4".
		int					nCatched = 0;
		int					nExceptCount = 0;
		foreach (int fishID in pointMast.vecFishId)
		{
			_FISH_MAST		tempFishMast = FishData.GetMaster(fishID);
			int				nTempFishType = tempFishMast.nFishType;
			_FISH_TYPE_MAST	tempFishTypeMast = FishData.GetTypeMaster(nTempFishType);
			
			if (tempFishTypeMast == null)
				continue;

			if (tempFishTypeMast.bCollection == false)
			{
				nExceptCount++;
				continue;
			}
			
			foreach (_FISHING_FishingLogByFisheryPoint fishingLogByFisheryPoint in WorldMapData.m_lstFishingLog)
			{
				if (fishingLogByFisheryPoint.nFisheryId == m_pointMast.nFisheryId)
				{
					if (fishingLogByFisheryPoint.mapFishingLog[fishID] == true)
					{
						nCatched++;
						break;
					}
				}
			}
		}
		Color	catchedColor = new Color(0.3529412f, 0.8745098f, 0.9411765f, 1.0f);
		m_CatchedText.Text = "Caught " + nCatched.ToString() + catchedColor + "/" + (pointMast.vecFishId.Count - nExceptCount).ToString();
		
		// Resets the photo to the default before SetRankUser, which may start a download for the
		// leader.
		CUtility.SetTexture(m_ssUserPhoto, "Icon/Photo", "no_picture");
		SetRankUser();
    }
	
	/// <summary>
	/// The bracketed tags colour the text, and the expired names go between them.
	/// </summary>
	void ShowTicketEndPopup(string strExpiredFishery)
	{
		string	strComment = string.Format("[#845B2D]Your ticket to\n(" +
											"[#841CA5]{0}[#845B2D])\n has expired.",
											strExpiredFishery);
		
		PopupCommonSmallMsg.GetInstance().SetPopupTicketEnd(
				m_camera, transform, "Ticket has expired.", strComment);
	}
	
	/// <summary>
	/// Shows a loading popup, then the collection popup for m_pointMast on the world map camera.
	/// </summary>
	void OnBtnCatchInfo()
	{
		PopupLoading.Create(CWorldMapScene.GetInstance().m_camera, -200);
		PopupPointCollection.GetInstance().ShowModal(CWorldMapScene.GetInstance().transform, CWorldMapScene.GetInstance().m_camera, m_pointMast);
	}
	
	/// <summary>
	/// Shows the name and downloaded photo of the ranking leader for the current map, or clears the
	/// name and uses the default photo when no rank entry exists.
	/// </summary>
	public void SetRankUser()
	{
		if (m_curSpecialMap != null)
		{
			bool	bFind = false;
			foreach (_FISHING_FisheryPointBossRankInfo pointBossRank in WorldMapData.m_lstSpecialMapRank)
			{
				if (pointBossRank.nFisheryId == m_curSpecialMap.nFisheryId)
				{
					m_stUserName.Text = pointBossRank.strLeaderNick;
	    			Caramel.instance.controller.DownloadPhoto((ulong)pointBossRank.llLeaderMemberNo, m_ssUserPhoto.GetComponent<CWWWImage>().OnDownloadComplete);
					bFind = true;
					break;
				}
			}
			
			if (bFind == false)
			{
				m_stUserName.Text = string.Empty;
				CUtility.SetTexture(m_ssUserPhoto, "Icon/Photo", "no_picture");
			}
		}
	}
	
	/// <summary>
	/// Visits the current map's leader only when the leader number is positive and is not the local
	/// user.
	/// </summary>
	private void OnBtnUser()
	{
		if (m_curSpecialMap != null)
		{
			foreach (_FISHING_FisheryPointBossRankInfo pointBossRank in WorldMapData.m_lstSpecialMapRank)
			{
				if (pointBossRank.nFisheryId == m_curSpecialMap.nFisheryId)
				{
					if (pointBossRank.llLeaderMemberNo > 0 && (long)GameGlobal.me.m_user._number != pointBossRank.llLeaderMemberNo)
					{
						NetFish.instance.Send_VisitFriend(pointBossRank.llLeaderMemberNo);
					}
					break;
				}
			}
		}
	}
}

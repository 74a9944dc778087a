/*
 * Drives the fish-detail panel in the aquarium scene. A loaded fish model is instantiated and
 * slides from a creation point to a centre point, while any previously shown model slides to an
 * end point and is destroyed. The panel then shows either owner controls or a read-only buddy view
 * with size and grade. Button handlers pass the selected fish sequence from fishListPanel to
 * AquariumScene. m_currListFish and m_prevListFish are the shared state, and Show(false) destroys
 * both; tap callbacks from touchGestureFish reparent the current model between the panel and the
 * scene.
 */
using UnityEngine;
using System.Collections;
using System;

public class FishPanel : MonoBehaviour
{
	public FishListPanel fishListPanel;
	public GameObject fishPanelUI;
	public UIButtonScaleEx buttonMove;
	public UIButtonScaleEx buttonSell;
	public UIButtonScaleEx buttonRelease;
	public UIButton buttonSetDelegate;
	public PackedSprite imageSetDelegate;

	public SpriteText textSize;

	public GameObject fishPanelUIBuddy;
	public SpriteText textSizeBuddy;
	public PackedSprite imageClassBuddy;

	/// <summary>
	/// Parent for the displayed model; the tap-scale callbacks reattach the model here when it
	/// scales up.
	/// </summary>
	public GameObject m_listFishPosition;
	[HideInInspector]
	public GameObject m_currListFish;
	/// <summary>
	/// Model that is sliding out to m_endPos; only one outgoing model is kept at a time.
	/// </summary>
	GameObject m_prevListFish;

	/// <summary>
	/// Together with m_centerPos and m_endPos, these are world positions: new models spawn here,
	/// settle at the centre, and old ones leave toward the end point.
	/// </summary>
	public GameObject m_createPos;
	public GameObject m_centerPos;

	public GameObject m_endPos;

	public TouchGestureForFish touchGestureFish;

	/// <summary>
	/// Lets Start's delegate wiring run only once, even when OnEnable triggers it first.
	/// </summary>
	bool m_started = false;


//===============================================================================

	public float fishScale = 400;

//===============================================================================

	void Awake()
	{
		// Labels are set in Awake so they exist before any Start; buttonRelease is the only button
		// checked for null.
		InitText();
	}

	void Start()
	{
		if ( m_started ) return; 
		m_started = true;

		// Both tap callbacks are routed here so scaling the fish also toggles the surrounding
		// aquarium UI.
		if (touchGestureFish != null) {
			touchGestureFish.onDoubleTapScaleDelegate = OnDoubleTapScale;
			touchGestureFish.onSingleTapScaleDelegate = OnSingleTapScale;
		}

	}

	void OnEnable()
	{
		// OnEnable can run before Start on first activation, so Start is forced here to wire the
		// gesture delegates early.
		if( m_started == false )
			Start();
	}

	void Update()
	{
	}

	void InitText()
	{
		buttonMove.spriteText.Text = "Move Fish";
		buttonSell.spriteText.Text = "Sell";
		if (buttonRelease != null) {
			buttonRelease.spriteText.Text = "Release";
		}
		buttonSetDelegate.spriteText.Text = "Set Favorite";
		// "Off" is the state OnButtonSetDelegate checks before it sends a request.
		imageSetDelegate.PlayAnim("Off");
	}

	public bool IsShow
	{
		get { return gameObject.active; }
	}

	public void Show(bool show)
	{
		// Activation changes only when it differs, but hiding always clears the models below.
		if ( show != gameObject.active )
		{
			gameObject.SetActiveRecursively(show);
		}

		// Destroying both models on hide means the next Show starts with no leftover fish.
		if ( show == false )
		{
			if (m_prevListFish != null)		{
				GameObject.Destroy (m_prevListFish);
				m_prevListFish = null;
			}

			if (m_currListFish != null)	{
				GameObject.Destroy (m_currListFish);
				m_currListFish = null;
			}
		}
	}

	//==========================================================================================

	public void OnButtonMove()
	{
		// All four buttons are ignored in buddy mode unless debugging is on.
		if (!Global.Debugging && GameGlobal.BuddyModeCheck ())
			return;

		SoundManager.GetInstance().Play("fish_button", false, false, false);

		AquariumScene.Instance.SelectAquariumToMove();
	}

	public void OnButtonSell()
	{
		if (!Global.Debugging && GameGlobal.BuddyModeCheck ())
			return;

		SoundManager.GetInstance().Play("fish_button", false, false, false);

		AquariumScene.Instance.SellFish(fishListPanel.GetSelectedFishSequence());
	}

	public void OnButtonRelease()
	{
		if (!Global.Debugging && GameGlobal.BuddyModeCheck ())
			return;

		SoundManager.GetInstance().Play("fish_button", false, false, false);

		AquariumScene.Instance.ReleaseFish(fishListPanel.GetSelectedFishSequence());
	}

	public void OnButtonSetDelegate()
	{
		if (!Global.Debugging && GameGlobal.BuddyModeCheck ())
			return;

		// Only a fish that is not already the favourite can be sent; tapping while the image shows
		// "On" does nothing.
		if (imageSetDelegate.GetCurAnim().name == "Off")
		{
			SoundManager.GetInstance().Play("fish_button", false, false, false);

			AquariumScene.Instance.SetDelegateFish(fishListPanel.GetSelectedFishSequence());
		}
	}

	/// <summary>
	/// The icon is lit only when on is true, fishSeq is nonzero and it equals the selected fish.
	/// For example, with favourite 42: selected 42 gives On, selected 7 gives Off, and selected 0
	/// gives Off.
	/// </summary>
	public void SetDelegateButtonState(bool on, long fishSeq)
	{
		if (fishSeq == 0 || fishListPanel.GetSelectedFishSequence() == 0)
		{
			SetDelegateButtonState(false);
			return;
		}

		if (on && fishSeq == fishListPanel.GetSelectedFishSequence())
		{
			SetDelegateButtonState(true);
		}
		else
		{
			SetDelegateButtonState(false);
		}
	}

	void SetDelegateButtonState(bool on)
	{
		if (on)
			imageSetDelegate.PlayAnim("On");
		else
			imageSetDelegate.PlayAnim("Off");
	}

	public void OnShowFish(bool show)
	{
		OnShowFish(show, 0);
	}

	/// <summary>
	/// Fish and aquarium gestures are switched in opposite directions. The panel is only filled
	/// when connected and not debugging; otherwise show=true changes only the gestures.
	/// </summary>
	public void OnShowFish(bool show, long fishSeq)
	{
		EnableTouchGestureForFish(show);
		EnableTouchGestureForAqua(!show);

		if (show == true)
		{
			if ( !Global.Debugging && NetFish.instance.IsConnected() )
			{
			if (GameGlobal.BuddyModeCheck ())
				{
					Show(true);

					fishPanelUI.SetActiveRecursively(false);
					fishPanelUIBuddy.SetActiveRecursively(true);

					// The fish is looked up in the buddy's aquarium; if it is not found, the size
					// text and grade sprite are hidden.
					_FishTankFishInfo ftfi = GameGlobal.buddy.GetAquariumFish( AquariumScene.Instance.currentAquariumSeq, fishSeq );
					if (ftfi != null)
					{
						textSizeBuddy.Hide(false);

						// The size is shown to two decimals; for example, 12.345 gives "12.35 cm".
						textSizeBuddy.Text = ((float)ftfi.fishInfo.fSize).ToString("F2") + " cm";

						imageClassBuddy.Hide(false);
						// The grade value selects the animation the class sprite plays.
						imageClassBuddy.PlayAnim(ftfi.fishInfo.nFishSizeGrade);
					}
					else
					{
						textSizeBuddy.Hide(true);
						imageClassBuddy.Hide(true);
					}
				}
				else
				{
					Show(true);

					fishPanelUI.SetActiveRecursively(true);
					fishPanelUIBuddy.SetActiveRecursively(false);

					// The favourite icon compares the user's stored favourite fish sequence with
					// the selected fish.
					SetDelegateButtonState(true, GameGlobal.me.m_userInfo.llFishSeq );

					_FishTankFishInfo ftfi = GameGlobal.me.GetAquariumFish(AquariumScene.Instance.currentAquariumSeq, fishSeq);
					if (ftfi != null)
					{
						textSize.Hide(false);

						textSize.Text = ((float)ftfi.fishInfo.fSize).ToString("F2") + " cm";

						_FISH_TYPE_MAST typeMaster = FishData.GetTypeMaster( ftfi.fishInfo.nFishType );
						if (typeMaster != null)
						{
							// Release is enabled only when the fish and its type master both exist
							// and nReleaseType is nonzero.
							buttonRelease.controlIsEnabled = typeMaster.nReleaseType != 0;
						}
						else
						{
							buttonRelease.controlIsEnabled = false;
						}
					}
					else
					{
						textSize.Hide(true);
						buttonRelease.controlIsEnabled = false;
					}

					// Move and Sell are re-enabled each time the owner view is shown.
					if( buttonMove.controlIsEnabled == false )
						buttonMove.controlIsEnabled = true;
					if( buttonSell.controlIsEnabled == false )
						buttonSell.controlIsEnabled = true;
				}
			}
		}
		else
		{
			Show(false);
		}
	}

	/// <summary>
	/// Instantiates the loaded asset, and when connected unloads the source resource by name once
	/// the instance exists. The instance keeps the asset's name, is handed to SetListFishObject,
	/// and then has any collider removed.
	/// </summary>
	public void LoadComplete(UnityEngine.Object obj, long id)
	{
		GameObject go = (GameObject)Instantiate(obj);

		if( !Global.Debugging && NetFish.instance.IsConnected() )
			ResourceManager.GetInstance().UnLoadHab(obj.name);

		go.name = obj.name;

		SetListFishObject(go, id);
		
		Collider col = go.GetComponent<Collider>();

		if (col != null) {
			GameObject.Destroy (col);
			col = null;
		}

		obj = null;
	}

	public void SetListFishObject( GameObject fishObj, long fishSeq )
	{
		// An existing current model becomes the outgoing one and tweens to m_endPos, where
		// OnCompletePrevFishMoving destroys it. If an earlier outgoing model is still present, it
		// is destroyed at once.
		if (m_currListFish != null) {
			if (m_prevListFish != null) {
				// 2 개가 있으면
				GameObject.DestroyImmediate(m_prevListFish);
			}
			m_prevListFish = m_currListFish;
			Hashtable htPrev = new Hashtable();
			htPrev["oncompletetarget"] = this.gameObject;
			htPrev["oncomplete"] = "OnCompletePrevFishMoving";
			htPrev["position"] = m_endPos.transform.position;
			iTween.MoveTo (m_prevListFish.gameObject, htPrev);
		}

		m_currListFish = fishObj;
		// Scale and rotation are set after parenting, so they are local to m_listFishPosition.
		// Position is then set in world space at m_createPos before tweening to m_centerPos.
		m_currListFish.transform.parent = m_listFishPosition.transform;
		m_currListFish.transform.localScale = Vector3.one * fishScale;
		m_currListFish.transform.localEulerAngles = new Vector3 (0, 270, 0);
		m_currListFish.transform.position = m_createPos.transform.position;

		// The model must carry FishAI; it plays idle, is stopped, and has its fishType cleared to
		// eNone.
		FishAI ai = fishObj.GetComponent<FishAI>();

		ai.SetAnimation();
		ai.AnimationPlay("idle");

		ai.isStop = true;
		ai.fishType = eFishType.eNone;

		if (touchGestureFish != null) {
			// Gestures now act on the new model.
			touchGestureFish.SetTarget (m_currListFish);
		}
		Hashtable htCur = new Hashtable();
		htCur["position"] = m_centerPos.transform.position;
		iTween.MoveTo (m_currListFish.gameObject, htCur);

		// Fills the panel for the fish now shown.
		OnShowFish(true, fishSeq);
	}

	/// <summary>
	/// Called by iTween through the oncomplete message set on the outgoing tween.
	/// </summary>
	void OnCompletePrevFishMoving()
	{
		if (m_prevListFish != null) {
			GameObject.DestroyImmediate(m_prevListFish);
		}
	}

	public void EnableTouchGestureForFish(bool enable)
	{
		if (touchGestureFish != null)
		{
			touchGestureFish.gameObject.SetActiveRecursively(enable);
		}
	}

	void EnableTouchGestureForAqua(bool enable)
	{
		AquariumScene.Instance.EnableTouchGestureForAqua(enable);
	}

	/// <summary>
	/// Returns false for null info or a failed load. The model name comes from the type master's 3D
	/// image name.
	/// </summary>
	public bool LoadFish(_FishTankFishInfo fi)
	{
		if (fi != null)
		{
			_FISH_TYPE_MAST typeMaster = FishData.GetTypeMaster( fi.fishInfo.nFishType );

			GameObject obj = ResourceManager.GetInstance().LoadHab<GameObject>(eResourceType.Fish, typeMaster.str3dImgName);
			if( obj != null )
			{
				LoadComplete(obj, fi.llFishSeq);
				return true;
			}

			return false;
		}

		return false;
	}

	/// <summary>
	/// The debug path loads by file name through LoadResource instead of LoadHab and uses the debug
	/// sequence.
	/// </summary>
	public bool LoadFishDebug(strFishInfoForDebug dfi)
	{
		GameObject obj = ResourceManager.GetInstance().LoadResource<GameObject>(eResourceType.Fish, dfi.fileName);

		if( obj != null )
		{
			LoadComplete(obj, dfi.seq);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Scaling up puts the model back under the panel and shows the quick UI and aquarium fishes.
	/// Scaling down moves it under AquariumScene and hides them. The button UI is hidden in both
	/// cases.
	/// </summary>
	void OnDoubleTapScale(bool isScaledUp)
	{
		if (isScaledUp) {
			AquariumScene.Instance.QuickUIOn ();
			// 확대
			m_currListFish.transform.parent = m_listFishPosition.transform;
			AquariumScene.Instance.m_fishesRoot.SetActiveRecursively(true);
		} else {
			// 축소
			m_currListFish.transform.parent = AquariumScene.Instance.transform;
			AquariumScene.Instance.QuickUIOff ();
			AquariumScene.Instance.m_fishesRoot.SetActiveRecursively(false);
		}

		AquariumScene.Instance.ShowButtonUIOnOff (false);
	}

	/// <summary>
	/// Handles a single tap the same way as a double tap.
	/// </summary>
	void OnSingleTapScale(bool isScaledUp)
	{
		if (isScaledUp) {
			AquariumScene.Instance.QuickUIOn ();
			// 확대
			m_currListFish.transform.parent = m_listFishPosition.transform;
			AquariumScene.Instance.m_fishesRoot.SetActiveRecursively(true);
		} else {
			// 축소
			m_currListFish.transform.parent = AquariumScene.Instance.transform;
			AquariumScene.Instance.QuickUIOff ();
			AquariumScene.Instance.m_fishesRoot.SetActiveRecursively(false);
		}

		AquariumScene.Instance.ShowButtonUIOnOff (false);
	}
}

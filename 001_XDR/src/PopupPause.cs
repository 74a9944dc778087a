/*
 * Pause menu shown once, as a modal under a caller's transform and camera. ShowModal makes this
 * popup the target of nine buttons (close plus eight menu entries) and sets their labels. It also
 * attaches an aquarium-status badge to the aquarium button, built from AquariumManager's current
 * event. Tutorial touch points are reported when the menu is shown and again when it is destroyed.
 */
using UnityEngine;

public class PopupPause : Popup {

	///////////////////////////////////////////////////////////////////////////
	// member

	// for inspector
	public CAlign				m_alignButtons;
	public CAlign				m_alignClose;
	/// <summary>
	/// Not serialized: the badge is made at runtime by ShowAquaFull, not stored in the prefab.
	/// </summary>
	[System.NonSerialized]
	public PackAquaFull			m_aquaFull;
	public UIButtonScaleEx		m_buttonClose;
	public UIButtonScaleEx		m_buttonAqua;
	public UIButtonScaleEx		m_buttonBook;
	public UIButtonScaleEx		m_buttonFriend;
	public UIButtonScaleEx		m_buttonGacha;
	public UIButtonScaleEx		m_buttonAchievement;
	public UIButtonScaleEx		m_buttonMain;
	public UIButtonScaleEx		m_buttonRank;
	public UIButtonScaleEx		m_buttonWorld;
	public SpriteText			m_textAqua;
	public SpriteText			m_textBook;
	public SpriteText			m_textFriend;
	public SpriteText			m_textGacha;
	public SpriteText			m_textAchievement;
	public SpriteText			m_textMain;
	public SpriteText			m_textRank;
	public SpriteText			m_textWorld;
	
	/// <summary>
	/// True only for the popup built by GetInstance.
	/// </summary>
	protected bool				m_isInstance;

	///////////////////////////////////////////////////////////////////////////
	// operator

	///////////////////////////////////////////////////////////////////////////
	// instance
	
	protected static PopupPause m_instance = null;
	
	public static PopupPause GetInstance() {
		if(null == m_instance) {
			m_instance = CUtility.Instantiate<PopupPause>("Prefab/Popup/Popup Pause");
			m_instance.m_isInstance = true;
		} else {}
		return m_instance;
	}

	public static void DelInstance() {
		if(null != m_instance) {
			m_instance.Destroy();
			m_instance = null;
		} else {}
	}

	///////////////////////////////////////////////////////////////////////////
	// function
	
	public static bool IsExist() {
		if(null == m_instance) return false; else return true;
	}
	
	public override void Destroy() {
		base.Destroy();
	}
	
	private void Start() {}

	public override void OnDestroy() {		
		// Reports the close touch point before the base cleanup.
		TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_POPUP_PAUSE_CLOSE);
	
		base.OnDestroy();
	}
	
	private void Update() {}

	public void ShowModal(Transform parent, Camera cam, UIInputEx recv, UIGroup ui) {
		// A second call while the menu is visible does nothing, so buttons aren't wired again and
		// no second curtain is made.
		if(gameObject.active) {
			return;
		}
		
		base.ShowModal(ui, cam);
		
		transform.parent = parent;
		p_recv = recv;

		m_alignButtons.SetCamera(cam);
		m_alignClose.SetCamera(cam);
		
		m_buttonClose.scriptToInvokeEx = this;
		
		m_buttonAqua.scriptToInvokeEx = this;
		m_buttonBook.scriptToInvokeEx = this;
		m_buttonFriend.scriptToInvokeEx = this;
		m_buttonGacha.scriptToInvokeEx = this;
		m_buttonAchievement.scriptToInvokeEx = this;
		m_buttonMain.scriptToInvokeEx = this;
		m_buttonRank.scriptToInvokeEx = this;
		m_buttonWorld.scriptToInvokeEx = this;
		
		m_textAqua.Text = GameString.strPopupPauseAqua;
		m_textBook.Text = GameString.strPopupPauseBook;
		m_textFriend.Text = GameString.strPopupPauseFriend;
		m_textGacha.Text = GameString.strPopupPauseGacha;
		m_textAchievement.Text = GameString.strPopupPauseAchievement;
		m_textMain.Text = "Main";
		m_textRank.Text = GameString.strPopupPauseRank;
		m_textWorld.Text = GameString.strPopupPauseMap;
		
		// The aquarium state is read again on every show, so the badge matches the current state.
		CheckAquaFull();
		
		Curtain currentCurtain = Curtain.Create(cam, transform, 0.0f);

		// Reported last, after the buttons and labels are ready.
		TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_POPUP_PAUSE_SHOW);
		
		return;
	}
	
	public void CheckAquaFull() {
		AquariumManager.AquariumEvent eventType = 
				AquariumManager.GetInstance().CheckAquarium();
		
		ShowAquaFull(eventType);
	}
	public void ShowAquaFull(AquariumManager.AquariumEvent eventType) {
		// The badge is made once, as a child of the aquarium button, 113 units up at z -1; later
		// calls only change its type.
		if(null == m_aquaFull) {
			m_aquaFull = PackAquaFull.Create(m_buttonAqua.gameObject.transform);
			m_aquaFull.transform.localPosition = new Vector3(0, 113, -1.0f);
		} else {}
		
		m_aquaFull.SetType(eventType, false);
		
		return;
	}
}

/*
 * Builds two parts of the main game screen, each loaded from a prefab by Create and reached
 * through its own static s_instance. PackGameMainMenu holds the bottom-right buttons, plays a
 * button sound on every press before handing it to the base input handling, and lazily creates a
 * PackAquaFull notice. PackGameMainTop holds the mail button and a fold-out top menu, telling its
 * buttons apart in OnInputEx by the end of the pressed object's name. When NetFish is connected at
 * Start, it polls the new-mail count every 10 seconds and shows the reply as a capped badge. It
 * also shows a quest badge from a count kept in PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

//--------------------------------------------------------
// 게임메인메뉴 팩
//--------------------------------------------------------
public class PackGameMainMenu : MonoBehaviourPack
{
	//--------------------------------------------------------
	//-- 인스턴스
	protected static PackGameMainMenu	s_instance = null;
	public static PackGameMainMenu instance	{ get{return s_instance;} }

	public SlideLayout 	m_slideBottomR;
	public UIButtonScaleEx m_buttonAquarium;
	public UIButtonScaleEx m_buttonGacha;
	public UIButtonScaleEx m_buttonFriend;
	public UIButtonScaleEx m_buttonStart;
		
	// 전람히 풀일 때 알림용 팩
	protected PackAquaFull m_aquaFull;

	//--------------------------------------------------------
	// 코드 시작
	//--------------------------------------------------------
	public override void Awake()
	{
		base.Awake();
	}

	public override void Start()
	{
		base.Start();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		if(s_instance != null && s_instance == this) 
			s_instance = null;
	}

	public static bool IsExist()
	{
		if (null == s_instance)
			return false;
		
		return true;
	}

	public static PackGameMainMenu Create(Transform parent)
	{
		UnityEngine.Object res = Resources.Load("Prefab/Pack/Pack GameMainMenu");
		s_instance = CUtility.Instantiate<PackGameMainMenu>(res);
		s_instance.transform.parent = parent;
		res = null;
		return s_instance;
	}

	/// <summary>
	/// The one-argument Create leaves the camera, input receiver and button callbacks unset; this
	/// overload runs Setup right after it.
	/// </summary>
	public static PackGameMainMenu Create(Transform parent, Camera cam, UIInputEx recv)
	{
		PackGameMainMenu pack = Create(parent);
		pack.Setup(cam, recv);
		return pack;
	}
	
	public static void Destroy()
	{
		if(s_instance != null) {
			GameObject.Destroy(s_instance.gameObject);
			s_instance = null;
		}
	}

	public void Setup(Camera cam, UIInputEx recv) 
	{
		// 입력 받을 놈
		p_recv = recv;
		
		// 슬라이드 카메라 셋업
		m_slideBottomR.SetCamera(cam);

		// 버튼에 이벤트 넘겨주도록 설정
		m_buttonAquarium.scriptToInvokeEx = this;
		m_buttonGacha.scriptToInvokeEx = this;
		m_buttonFriend.scriptToInvokeEx = this;
		m_buttonStart.scriptToInvokeEx = this;
	}

	public override void OnInputEx(GameObject go)
	{
		SoundManager.GetInstance().Play("fish_button");

		base.OnInputEx(go);
	}

	//--------------------------------------------------------
	//-- 풀 팩
	public void ShowAquaFull(AquariumManager.AquariumEvent eventType)
	{
		// 생성하기
		if(null == m_aquaFull) {
			m_aquaFull = PackAquaFull.Create(m_slideBottomR.transform);
			m_aquaFull.transform.localPosition = new Vector3(-81.0f, 262.0f, -20.0f);
		}

		// 팩 세팅해주기
		m_aquaFull.SetType(eventType, false);
	}
}

//--------------------------------------------------------
// 게임메인 상단
//--------------------------------------------------------
public class PackGameMainTop : MonoBehaviourPack
{
	//--------------------------------------------------------
	//-- 인스턴스
	protected static PackGameMainTop	s_instance = null;
	public static PackGameMainTop instance	{ get{return s_instance;} }

	public UIButtonScaleEx m_btnMail;
	public UIButtonScaleEx m_btnMenu;

	// 껐다켯다
	public GameObject	m_objTopMenu;
	public UIButtonScaleEx m_btnClose;
	public UIButtonScaleEx m_btnQuest;
	public UIButtonScaleEx m_btnKeepnet;
	public UIButtonScaleEx m_btnMybag;
	public UIButtonScaleEx m_btnStore;
	public UIButtonScaleEx m_btnCollection;
	public UIButtonScaleEx m_btnRanking;
	public UIButtonScaleEx m_btnCafe;
	public UIButtonScaleEx m_btnOption;
	public UIButtonScaleEx m_btnAchieve;
	public GameObject m_objQuestCount;
	public SpriteText m_stQuestCount;

	// 라운지에서 새로온 편지 갯수 표시용 추가
	public GameObject m_objMailCount;
	public SpriteText m_stMailCount;
	public GameObject m_imageTopMenu;
	public PackedSprite m_psHorizonLine;
	public CAlign m_alignTopMenu;

	//--------------------------------------------------------
	// 코드 시작
	//--------------------------------------------------------
	public override void Awake()
	{
		base.Awake();
	}

	void Start()
	{
		base.Start();

		// Paired with HandlerRemove in OnDestroy.
		NetFish.instance.HandlerAdd(this);

		// The mail badge starts hidden. Polling starts only if NetFish is already connected at
		// this point, and nothing in this class starts it later.
		m_objMailCount.SetActiveRecursively(false);
		if(NetFish.instance.IsConnected()) {
			StartCoroutine(GetMailCount());
		}
		CheckNewQuest();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		NetFish.instance.HandlerRemove(this);

		if(s_instance != null && s_instance == this) 
			s_instance = null;
	}

	public static bool IsExist()
	{
		if (null == s_instance)
			return false;

		return true;
	}

	public static void Destroy()
	{
		if(s_instance != null) {
			GameObject.Destroy(s_instance.gameObject);
			s_instance = null;
		}
	}

	public static PackGameMainTop Create(Transform parent)
	{
		UnityEngine.Object res = Resources.Load("Prefab/Pack/Pack GameMainTop");
		s_instance = CUtility.Instantiate<PackGameMainTop>(res);
		s_instance.transform.parent = parent;
		res = null;
		return s_instance;
	}

	public static PackGameMainTop Create(Transform parent, Camera cam, UIInputEx recv)
	{
		PackGameMainTop pack = Create(parent);
		pack.Setup(cam, recv);
		return pack;
	}

	public void Setup(Camera cam, UIInputEx recv)
	{
		// 입력 받을 놈
		p_recv = recv;

		// 슬라이드 카메라 셋업
		m_slide.SetCamera(cam);
		// Both aligned parts get the same camera as the slide, which ShowTopMenu relies on when it
		// moves m_alignTopMenu.
		m_imageTopMenu.GetComponent<CAlign>().SetCamera(cam);
		m_objTopMenu.GetComponent<CAlign>().SetCamera(cam);

		// 버튼에 이벤트 넘겨주도록 설정
		m_btnMail.scriptToInvokeEx = this;
		m_btnMenu.scriptToInvokeEx = this;
		m_btnClose.scriptToInvokeEx = this;
		m_btnKeepnet.scriptToInvokeEx = this;
		m_btnMybag.scriptToInvokeEx = this;
		m_btnQuest.scriptToInvokeEx = this;
		m_btnStore.scriptToInvokeEx = this;
		m_btnOption.scriptToInvokeEx = this;
		m_btnCafe.scriptToInvokeEx = this;
		m_btnCollection.scriptToInvokeEx = this;
		m_btnRanking.scriptToInvokeEx = this;
		m_btnAchieve.scriptToInvokeEx = this;

		// 가로선 배경에 맞게
		m_psHorizonLine.width = m_objTopMenu.GetComponent<PackedSprite>().width;
	}

	public override void OnInputEx(GameObject go)
	{
		// Buttons are told apart by name suffix, with Close and Menu checked first. Those two fold
		// or unfold the top menu and play their own sounds. Other known suffixes only play the
		// button sound, and every press, matched or not, is then passed to the base handler.
		if(go.name.EndsWith("Close")) {
			SoundManager.GetInstance().Play("fish_popup_close");
			ShowTopMenu(false);
		} else if(go.name.EndsWith("Menu")) {
			SoundManager.GetInstance().Play("fish_button");
			ShowTopMenu(true);
		} else if(go.name.EndsWith("Cafe")) {
			SoundManager.GetInstance().Play("fish_button");
		} else if(go.name.EndsWith("Mail")) {
			SoundManager.GetInstance().Play("fish_button");
		} else if(go.name.EndsWith("Collection")) {
			SoundManager.GetInstance().Play("fish_button");
		} else if(go.name.EndsWith("Keepnet")) {
			SoundManager.GetInstance().Play("fish_button");
		} else if(go.name.EndsWith("Mybag")) {
			SoundManager.GetInstance().Play("fish_button");
		} else if(go.name.EndsWith("Option")) {
			SoundManager.GetInstance().Play("fish_button");
		} else if(go.name.EndsWith("Quest")) {
			SoundManager.GetInstance().Play("fish_button");
		} else if(go.name.EndsWith("Store")) {
			SoundManager.GetInstance().Play("fish_button");
		} else if(go.name.EndsWith("Ranking")) {
			SoundManager.GetInstance().Play("fish_button");
		} else if(go.name.EndsWith("Achieve")) {
			SoundManager.GetInstance().Play("fish_button");
		}

		base.OnInputEx(go);
	}

	void ShowTopMenu(bool bShow)
	{
		if(bShow) {
			// Opening sizes the collider to the menu sprite's width by 450 high, sets the align
			// point to (0.5, 0.8), and registers the close button with RegisterPopupCloseBtn.
			// Closing uses a height of 168 and (0.5, 1.3), and detaches the close button.
			m_objTopMenu.GetComponent<BoxCollider>().size = new Vector3(m_objTopMenu.GetComponent<PackedSprite>().width, 450.0f, 0.0f);
			m_alignTopMenu.SetPositionAlign(new Vector2(0.5f, 0.8f));		// 위로 올림
			RegisterPopupCloseBtn.AttachComponent(m_btnClose.gameObject);
		} else {
			m_objTopMenu.GetComponent<BoxCollider>().size = new Vector3(m_objTopMenu.GetComponent<PackedSprite>().width, 168.0f, 0.0f);
			m_alignTopMenu.SetPositionAlign(new Vector2(0.5f, 1.3f));		// 아래로 내림
			RegisterPopupCloseBtn.DetachComponent(m_btnClose.gameObject);
		}
	}

	System.Collections.IEnumerator GetMailCount()
	{
		// The loop never exits by itself. It sends one request immediately, then one every 10
		// seconds, until Unity stops the coroutine along with its object.
		for(;;) {
			NetFish.instance.Send_GetNewMailCount();
			yield return new WaitForSeconds(10);	// 10초마다 라운지 새로운 편지 갯수 조회
		}
	}

	public override bool OnNetGetNewMailCount(CYLERIX_LBBY_HSPGetNewMailCountToC msg)
	{
		// Caps the shown count at 99: 7 shows "7", 250 shows "99", and 0 or a negative count hides
		// the badge.
		int nMax = Mathf.Min(99, msg.nCount);
		if(0 < nMax) {
			m_objMailCount.SetActiveRecursively(true);
			m_stMailCount.Text = nMax.ToString();
		} else {
			m_objMailCount.SetActiveRecursively(false);
		}

		return false;
	}

	public void SetNewQuestCount(int nCount, bool bAni)
	{
		// Only zero hides the badge; any other count, including a negative one, is shown as is.
		if(nCount == 0) {
			m_objQuestCount.SetActiveRecursively(false);
		} else {
			m_objQuestCount.SetActiveRecursively(true);
			m_stQuestCount.Text = nCount.ToString();
		}
	}

	void CheckNewQuest()
	{
		// 보상 체크가 되어있는지 우선 확인
		if(PlayerPrefs.GetInt("NewQuestExist") != 0) {
			PlayerPrefs.SetInt("NewQuestExist", 0);
			PlayerPrefs.Save();
		}

		// PlayerPrefs.GetInt returns 0 for a key that was never set, so a missing count hides the
		// badge.
		int nCount = PlayerPrefs.GetInt("QuestNewCount");
		if(nCount == 0) {
			if(m_objQuestCount != null)
				m_objQuestCount.SetActiveRecursively(false);
		} else {
			if(m_objQuestCount != null) {
				m_objQuestCount.SetActiveRecursively(true);
				m_stQuestCount.Text = nCount.ToString();
			}
		}
	}
}

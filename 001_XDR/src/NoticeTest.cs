/*
 * Shows a fishing notice popup filled with fixed sample values and forwards Awake, Start, Update
 * and OnGUI to SceneUtility. The popup is removed four seconds later through a timeout callback,
 * or earlier when the object named "Popup Notice" is clicked.
 */
using UnityEngine;
using System;


public class NoticeTest : MonoBehaviourEx 
{
	public Camera m_cameraUI = null;
	public UIGroup m_UI = null;


	void Awake () 
	{
		SceneUtility.Awake();
	}

	void Start () 
	{
		SceneUtility.Start();
		
		//================================================================================
		//	Notice
		//================================================================================
		CYLERIX_FISHING_FishingNoticeToC v = new CYLERIX_FISHING_FishingNoticeToC();
		v.nNoticeType			= 1;
		v.nCompetitionType		= 2;			// Competition type, any number not 0, 1
		v.strTitle				= "@#!$%^^%&*(";		// Notice title
		v.llMemberNo			= 1234567890;	// Member unique number
		v.strNick				= "한글오케이";	// Nick name
		v.nLevel				= 99;
		v.strFisheryName		= "성공이 무엇인가?";		// Fishery name
		v.strFishName			= "대물 낚시";		// Fish type name
		v.fFishSize				= 3.14f;
		// DateTime.Second gives only the current second, 0 to 59, not a full timestamp.
		v.llTime				= DateTime.Now.Second;
		v.strNotice				= "상품은 어이나요? 곧 보내드립니다.";	// notice string
		
		// this is passed as the UIInputEx; OnInputEx below removes the popup when the clicked
		// object is named "Popup Notice".
		PopupNoticeFishing.GetInstance().Show(this.transform, m_cameraUI, (UIInputEx)this, v);
		// The string names OnTimeOut_PopupNotice on this gameObject, so renaming that method would
		// stop the timed close.
		PopupNoticeFishing.GetInstance().TimeOutStart(4.0f, this.gameObject, "OnTimeOut_PopupNotice");
	}

	void OnTimeOut_PopupNotice()
	{
		PopupNoticeFishing.DelInstance();
	}

	void Update () 
	{
		SceneUtility.Update();
	}
	
	void OnGUI()
	{
		SceneUtility.OnGUI();
	}

	public override void OnInputEx (GameObject go)
	{
		if("Popup Notice" == go.name)
			PopupNoticeFishing.DelInstance();
	}
}

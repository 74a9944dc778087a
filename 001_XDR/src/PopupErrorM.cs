/*
 * Shows one shared error popup with an OK button on its own global camera view. GetInstance builds
 * the popup from a prefab on first use. ShowGlobal then creates a global view, shows the popup on
 * that view's camera, clears the texts and adds a dimming curtain; SetText fills in the title and
 * body afterwards. Pressing OK plays a sound and destroys the instance and its view through
 * DelInstance before the stored handler runs, so the handler can open a fresh popup with
 * GetInstance.
 */
using System;
using UnityEngine;

public class PopupErrorM : Popup
{
	public UIButtonScaleEx m_buttonOK;

	public SpriteText m_textTitle;			//ERROR POPUP TITLE
	public SpriteText m_textComment;		//ERROR POPUP CONTENTS
	public PackedSprite m_imageExclam;		//EXCLAMATION PACKED SPRITE
	protected GameObject m_objectGlobalView;
	
	
	public Action m_buttonOK_Handler;

	/// <summary>
	/// Shared instance; null means no popup exists, and DelInstance resets it so the next
	/// GetInstance builds a new one.
	/// </summary>
	protected static PopupErrorM m_instance = null;

	// singletone
	public static PopupErrorM GetInstance()
	{
		if(null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupErrorM>("Prefab/Popup/Popup Error M (Popup Basic)");
		}
		
		return m_instance;
	}
	public static void DelInstance()
	{
		if(null != m_instance)
		{
			m_instance.Destroy();
			m_instance = null;
		}
	}
	public static bool IsExist()
	{
		if(null == m_instance)
			return false;
		
		return true;
	}
	
	public override void Destroy()
	{
		base.Destroy();
		
		if(null != m_objectGlobalView)
		{
			SceneUtility.DestroyGlobalView(m_objectGlobalView);
			m_objectGlobalView = null;
		}
	}
	
	public void ShowGlobal()
	{
		ShowGlobal(null);
	}

	public void ShowGlobal(Action okHandler)
	{
		// The view is kept in a field so Destroy can release it together with the popup.
		m_objectGlobalView = SceneUtility.CreateGlobalView(true);
		Camera cam = m_objectGlobalView.GetComponent<Camera>();
		
		Show(cam);
		Show_Common(cam.transform, cam, okHandler);
	}
	
	protected void Show_Common(Transform parent, Camera cam, Action okHandler)																	
	{
		transform.parent = parent;
		m_align.SetCamera(cam);
		
		m_buttonOK_Handler = okHandler;
		m_buttonOK.scriptToInvokeEx = this;
		m_buttonOK.m_texts[0].Text = "OK";
		
		m_textTitle.Text = "";
		m_textComment.Text = "";
		
		// The curtain sits 10 units further along z than the popup and is parented to it, so it
		// goes away with the popup.
		Curtain curtain = Curtain.Create(cam, transform.position.z + 10);
		curtain.transform.parent = transform;
		curtain.SetAlpha(0.3f);
	}
	
	public void SetText(string title, string comment)	
	{
		m_textTitle.Text = title;
		m_textComment.Text = comment;
	}
	
	public override void OnInputEx(GameObject go)
	{
		if(go.name.EndsWith("OK"))
		{
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
			
			DelInstance();
			
			if(null != m_buttonOK_Handler) m_buttonOK_Handler();
		}
		
		base.OnInputEx(go);
	}
	
	public void SetCommentGapY(float fGap)
	{
		m_textComment.transform.localPosition = new Vector3(m_textComment.transform.localPosition.x, m_textComment.transform.localPosition.y + fGap, m_textComment.transform.localPosition.z);
	}
}

/*
 * Shows announcements one page at a time, either on a global camera view of its own (ShowGlobal)
 * or as a modal under a caller's transform (ShowModal). Both paths reach Show_Common, which clips
 * the comment text, makes this popup the target of its buttons and loads the first notice from
 * GameGlobal's PNG_ functions. Each OK press can mark the current notice for today, then moves on
 * with PNG_GetNext. When no notice is left, it saves with PNG_SaveXML, destroys the single
 * instance and sends "PNG Destroy" to the receiver. Banner notices load their image in a coroutine
 * that checks it still belongs to the notice on screen.
 */
using UnityEngine;
using System.Collections;

public class PopupNoticeGame : Popup {

	///////////////////////////////////////////////////////////////////////////
	// member

	// for inspector
	public UIButtonScaleEx m_buttonOK;
	public UIStateToggleBtnEx m_checkToday;
	public SpriteText m_textPage;
	public SpriteText m_textTitle;
	public SpriteText m_textComment;
	public SpriteText m_textToday;
	public SimpleSprite m_imageBanner;

	/// <summary>
	/// Only ShowGlobal sets this; Destroy releases it, so a modal popup leaves it null.
	/// </summary>
	protected GameObject m_objectGlobalView = null;

	protected Notice m_notice;
	/// <summary>
	/// The page is counted from 1. UpdateNotice resets it and OK raises it each time a next notice
	/// exists; m_pageTotal is read once, in UpdateNotice.
	/// </summary>
	protected int m_pageNow;
	protected int m_pageTotal;

	protected Color m_colorRed = CUtility.GetColor(255, 84, 0);
	protected Color m_colorDark = CUtility.GetColor(90, 90, 90);

	///////////////////////////////////////////////////////////////////////////
	// operator

	///////////////////////////////////////////////////////////////////////////
	// instance

	protected static PopupNoticeGame m_instance = null;

	/// <summary>
	/// Builds the popup from the prefab on the first call and reuses it until DelInstance clears
	/// the static reference.
	/// </summary>
	public static PopupNoticeGame GetInstance() {
		if(null == m_instance) {
			m_instance = CUtility.Instantiate<PopupNoticeGame>("Prefab/Popup/Popup NoticeGame (Popup Basic)");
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
		// Clearing the field after release means a second Destroy won't release the view twice.
		if(null != m_objectGlobalView) {
			SceneUtility.DestroyGlobalView(m_objectGlobalView);
			m_objectGlobalView = null;
		}
	}

	public void ShowGlobal(UIInputEx recv) {
		// The popup is then parented to this view's camera transform through Show_Common.
		m_objectGlobalView = SceneUtility.CreateGlobalView(true);
		
		Camera cam = m_objectGlobalView.GetComponent<Camera>();
		
		base.Show(cam);
		
		Show_Common(cam.transform, cam, recv);
		
		return;
	}
	
	public void ShowModal(Transform parent, Camera cam, UIInputEx recv, UIGroup ui) {		
		base.ShowModal(ui, cam);
		
		Show_Common(parent, cam, recv);
		
		return;
	}

	protected void Show_Common(Transform parent, Camera cam, UIInputEx recv) {
		transform.parent = parent;
		p_recv = recv;
		
		m_align.SetCamera(cam);

		Vector3 vec = m_textComment.transform.localPosition;
		// The comment's clip box is maxWidth wide, centred on its local x, and reaches 108 units
		// above and below it; with maxWidth 400 at x 0, the corners sit at x -200 and +200. Points
		// are given as left-top, right-top, left-bottom.
		Rect3D rect = new Rect3D(
						new Vector3(vec.x - (m_textComment.maxWidth / 2.0f), vec.y + 108.0f, vec.z), 
						new Vector3(vec.x + (m_textComment.maxWidth / 2.0f), vec.y + 108.0f, vec.z), 
						new Vector3(vec.x - (m_textComment.maxWidth / 2.0f), vec.y - 108.0f, vec.z));

		// Moves the box from local into world space using the popup's current matrix.
		rect.MultFast(transform.localToWorldMatrix);

		m_textComment.ClippingRect = rect;

		m_buttonOK.scriptToInvokeEx = this;
		m_buttonOK.m_texts[0].Text = "OK";

		m_checkToday.scriptToInvokeEx = this;
		m_textToday.Text = "Close for today";

		m_textTitle.Text = "Announcement";

		UpdateNotice();

		return;
	}

	/// <summary>
	/// Starts again at the first notice on page 1; notices added after this call don't change
	/// m_pageTotal.
	/// </summary>
	public void UpdateNotice() {
		Notice notice = GameGlobal.PNG_GetFirst();

		SetNotice(notice);

		m_pageNow = 1;
		m_pageTotal = GameGlobal.PNG_GetCount();

		SetPage(m_pageNow, m_pageTotal);

		return;
	}

	public void SetPage(int now, int total) {
		// Builds "[now/total]" with the brackets and slash in dark grey and only the current
		// number in red; for page 2 of 5, "2" is red and "/5]" stays dark because no tag follows
		// the slash.
		m_textPage.Text = 
					CUtility.GetColorTag(m_colorDark) + "[" + 
					CUtility.GetColorTag(m_colorRed) + now +
					CUtility.GetColorTag(m_colorDark) + "/" + 
					total + 
					"]";
		return;
	}

	public override void OnInputEx(GameObject go) {
		// Buttons are told apart by the end of the clicked object's name. The today-check is read
		// before moving on, so it applies to the notice just read.
		if(go.name.EndsWith("OK")) {
			if(m_checkToday.StateNum == 1) {
				GameGlobal.PNG_SetToday(m_notice);
			}

			m_notice = GameGlobal.PNG_GetNext();

			if(null == m_notice) {
				SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
				GameGlobal.PNG_SaveXML();
				DelInstance();
				SendInputEx("PNG Destroy");
			} else {
				SoundManager.GetInstance().Play("fish_button", false, false, false);
				SetNotice(m_notice);
				// Pre-increment, so the label shows the new page. The check is reset so each
				// notice starts unticked.
				SetPage(++m_pageNow, m_pageTotal);
				m_checkToday.SetToggleState(0);
			}
		} else if(go.name.EndsWith("Today")) {
			SoundManager.GetInstance().Play("fish_button", false, false, false);
		}

		base.OnInputEx(go);

		return;
	}

	/// <summary>
	/// TEXT shows the comment text. BANNER hides the text, clears the old texture so it isn't shown
	/// while loading, and downloads from the URL held in _text. Any other type only updates
	/// m_notice.
	/// </summary>
	public void SetNotice(Notice notice) {
		m_notice = notice;

		if(Notice.TYPE.TEXT == notice._type) {
			m_imageBanner.gameObject.SetActiveRecursively(false);
			m_textComment.gameObject.SetActiveRecursively(true);
			m_textComment.Text = m_notice._text;
		} else if(Notice.TYPE.BANNER == notice._type) {
			m_textComment.gameObject.SetActiveRecursively(false);
			m_imageBanner.gameObject.SetActiveRecursively(true);
			m_imageBanner.renderer.material.mainTexture = null;
			StartCoroutine(DownloadBanner(notice._text, notice._sequence));
		} else {}

		return;
	}

	/// <summary>
	/// Waits for the request, then applies the texture only if there is no error, the component
	/// still exists (Unity's destroyed-object check), a texture came back and seq still matches the
	/// shown notice. A download for sequence 7 that finishes after the user moved to sequence 8 is
	/// dropped.
	/// </summary>
	public IEnumerator DownloadBanner(string url, long seq) {
		 WWW www = new WWW(url);

	    yield return www;
	    
	    if(null == www.error) {
			if(null == this) {
			} else {
				Texture2D tex = www.texture;
				if(null != tex && seq == m_notice._sequence) {
					CUtility.SetTexture(m_imageBanner, tex);
				} else {}
			}
		} else {}
	    
	    www = null;
	}
}

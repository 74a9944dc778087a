/*
 * Profile popup, one at a time, showing a user's number, the local player's nickname and an
 * avatar, in one of two modes. Name mode shows OK and Edit; Album mode edits the photo with Album,
 * Delete, Complete and Cancel. Photo changes are staged in m_tempPhoto and m_tempPath. Complete
 * uploads the staged file, or no photo when the staged photo is null, through the Caramel
 * controller, then downloads the user's photo again. OnDownloadPhoto writes that result to the
 * user, the avatar and the level pack. Gallery picks arrive through OnCaramelGallery, and NetFish
 * handler registration lasts from Start to Destroy.
 */
using UnityEngine;

public class PopupProfile : Popup {

	///////////////////////////////////////////////////////////////////////////
	// constant
	
	public enum Mode {Album, Name};
	
	///////////////////////////////////////////////////////////////////////////
	// member

	// for inspector
	public SimpleSprite		m_imageAvatar;
	public GameObject		m_goName;
	
	public GameObject		m_goPhoto;
	public GameObject		m_goDisabledDelete;
	public SpriteText		m_textDisableDelete;
	public GameObject		m_goDisabledComplete;
	public SpriteText		m_textDisableComplete;
	public UIButtonScaleEx	m_buttonComplete;
	public UIButtonScaleEx	m_buttonDelete;
	public UIButtonScaleEx	m_buttonAlbum;
	public UIButtonScaleEx	m_buttonEdit;
	public UIButtonScaleEx	m_buttonCancel;
	public UIButtonScaleEx	m_buttonOK;
	
	public SpriteText		m_textNumber;
	public SpriteText		m_textNumberValue;
	public SpriteText		m_textNick;
	public SpriteText		m_textNickValue;
	
	/// <summary>
	/// Set by Show_Common; LoadUserPhoto, SetMode and every photo button read it, so Show_Common
	/// has to run first.
	/// </summary>
	protected NetUser 		m_user;
	protected GameObject	m_objectGlobalView = null;
	
	/// <summary>
	/// The staged avatar. It is compared by reference with the user's saved photo to decide whether
	/// there is anything to complete; null means deleting the photo.
	/// </summary>
	protected Texture2D		m_tempPhoto;
	/// <summary>
	/// The file behind a staged gallery pick; null or empty means ApplyPhoto uploads nothing.
	/// </summary>
	protected string		m_tempPath = string.Empty;
	
	///////////////////////////////////////////////////////////////////////////
	// operator

	///////////////////////////////////////////////////////////////////////////
	// instance
	
	protected static PopupProfile m_instance = null;
	
	public static PopupProfile GetInstance() {
		if(null == m_instance) {
			m_instance = CUtility.Instantiate<PopupProfile>("Prefab/Popup/Popup Profile");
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
		NetFish.instance.HandlerRemove(this);
		if(null != m_objectGlobalView) {
			SceneUtility.DestroyGlobalView(m_objectGlobalView);
			m_objectGlobalView = null;
		}
	}

	/// <summary>
	/// Uses a global camera view of its own, which Destroy releases.
	/// </summary>
	public void ShowGlobal(UIInputEx recv, NetUser user) {
		m_objectGlobalView = SceneUtility.CreateGlobalView(true);
		
		Camera cam = m_objectGlobalView.GetComponent<Camera>();
		
		base.Show(cam);
		
		Show_Common(cam.transform, cam, recv, user);
		
		return;
	}
	/// <summary>
	/// Passes no UIGroup to the base modal, then adds a curtain set to alpha 0.
	/// </summary>
	public void ShowModal(Transform parent, Camera cam, UIInputEx recv, NetUser user) {		
		base.ShowModal(null, cam);
		
		Show_Common(parent, cam, recv, user);
		
		Curtain.Create(cam, transform, 10.0f).SetAlpha(0);
		
		return;
	}

	public void SetMode(Mode mode) {
		// Entering Album mode copies the saved photo into the staging fields and clears the path,
		// so Complete starts disabled until something changes. Name mode hides Complete and leaves
		// the staging fields alone.
		if(Mode.Album == mode) {
			m_tempPhoto = m_user.m_photo;
			m_tempPath = null;
			
			m_goPhoto.SetActiveRecursively(true);
			m_goName.SetActiveRecursively(false);
			
			m_buttonOK.Hide(true);
			m_buttonEdit.Hide(true);
			
			UpdateDeleteButton();
			UpdateCompleteButton();			
		} else if(Mode.Name == mode) {
			m_goPhoto.SetActiveRecursively(false);
			m_goName.SetActiveRecursively(true);
			
			m_buttonComplete.Hide(true);
			m_buttonOK.Hide(false);
			m_buttonEdit.Hide(false);
		} else {}
	}
	public override void Start() {
		base.Start();

		NetFish.instance.HandlerAdd(this);
	}

	/// <summary>
	/// The nickname always comes from the local player, while the number comes from the given user.
	/// m_user is assigned before LoadUserPhoto and SetMode because both read it.
	/// </summary>
	protected void Show_Common(Transform parent, Camera cam, UIInputEx recv, NetUser user) {
		transform.parent = parent;
		p_recv = recv;
		
		m_align.SetCamera(cam);
		
		m_buttonEdit.scriptToInvokeEx = this;
		m_buttonEdit.m_texts[0].Text = "Edit";
		
		m_buttonAlbum.scriptToInvokeEx = this;
		m_buttonAlbum.m_texts[0].Text = "Album";
		
		m_buttonDelete.scriptToInvokeEx = this;
		m_buttonDelete.m_texts[0].Text = "Delete";
		
		m_buttonComplete.scriptToInvokeEx = this;
		m_buttonComplete.m_texts[0].Text = "Complete";
		
		m_buttonOK.scriptToInvokeEx = this;
		m_buttonOK.m_texts[0].Text = "OK";
		
		m_buttonCancel.scriptToInvokeEx = this;
		m_buttonCancel.m_texts[0].Text = "Cancel";
		
		m_textNick.Text = "Nickname";
		
		m_textNickValue.Text = GameGlobal.me.m_user.nick;
		
		m_textDisableDelete.Text = "Delete";
		m_textDisableComplete.Text = "Complete";
		m_textNumber.Text = "User Number";
		
		m_textNumberValue.Text = string.Empty;
		if(null != user) {
			m_textNumberValue.Text = user.m_user._number.ToString();
		} else {}
		
		m_user = user;
		
		LoadUserPhoto();
		
		SetMode(Mode.Name);
		
		return;
	}
	
	/// <summary>
	/// Shows the saved photo, or the default picture when there is none; this also throws away a
	/// staged preview.
	/// </summary>
	public void LoadUserPhoto() {
		if(null == m_user.m_photo) {
			CUtility.SetTexture(m_imageAvatar, SceneUtility.GetDefaultPhoto());
		} else {
			CUtility.SetTexture(m_imageAvatar, m_user.m_photo);
		}
	}

	public void UpdateCompleteButton() {
		// Reference test: Complete is offered only while the staged photo is a different object
		// from the saved one; otherwise a disabled placeholder is shown.
		if(m_tempPhoto == m_user.m_photo) {
			m_buttonComplete.Hide(true);
			m_goDisabledComplete.gameObject.SetActiveRecursively(true);
		} else {
			m_buttonComplete.Hide(false);
			m_goDisabledComplete.gameObject.SetActiveRecursively(false);
		}
	}

	public void UpdateDeleteButton() {
		// Depends on the saved photo, not the staged one, so Delete stays enabled after a staged
		// delete as long as a saved photo exists.
		if(null == m_user.m_photo) {
			m_buttonDelete.Hide(true);
			m_goDisabledDelete.gameObject.SetActiveRecursively(true);
		} else {
			m_buttonDelete.Hide(false);
			m_goDisabledDelete.gameObject.SetActiveRecursively(false);
		}
	}
	
	public override void OnInputEx(GameObject go) {
		// Suffixes are checked in order; the end-of-line notes name each button.
		if(go.name.EndsWith("Complete")) {		// photo complete
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			
			// A null staged photo means the user pressed Delete; anything else is a new gallery
			// pick.
			if(m_tempPhoto != m_user.m_photo) {
				if(null == m_tempPhoto) {
					DeletePhoto();
				} else {
					ApplyPhoto();
				}
			} else {}
			
			SetMode(Mode.Name);
		} else if(go.name.EndsWith("Cancel")) {	// photo cancel
			// Cancel plays no sound; it puts the saved photo back on screen if a different one was
			// staged.
			if(m_tempPhoto != m_user.m_photo) {
				LoadUserPhoto();
			}
			
			SetMode(Mode.Name);
		} else if(go.name.EndsWith("Delete")) {	// photo delete
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			
			// Delete only stages the change; nothing is sent until Complete.
			m_tempPath = null;
			m_tempPhoto = null;
			CUtility.SetTexture(m_imageAvatar, SceneUtility.GetDefaultPhoto());
			
			UpdateDeleteButton();
			UpdateCompleteButton();
		} else if(go.name.EndsWith("Album")) {	// album
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			
			// The picked file comes back later through OnCaramelGallery.
			Caramel.instance.controller.LaunchGallery();
		} else if(go.name.EndsWith("Edit")) {	// profile edit
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			
			SetMode(Mode.Album);
		} else if(go.name.EndsWith("OK")) {		// ok
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
			
			DelInstance();
		} else {}
        
        base.OnInputEx(go);
	}
	
	public override bool OnCaramelGallery(string path) {
		// An empty path is ignored completely. A null path passes this test, but File.Exists
		// returns false for it.
		if(string.Empty != path) {
			if(System.IO.File.Exists(path)) {
				Texture2D photo = CUtility.PNGRead(path);
				if(null != photo) {
					// A missing file or unreadable PNG keeps the earlier staging, but the buttons
					// are still refreshed.
					m_tempPath = path;
					m_tempPhoto = photo;
					CUtility.SetTexture(m_imageAvatar, photo);
				} else {}
			} else {}
			
			UpdateCompleteButton();
			UpdateDeleteButton();
		} else {}

		return true;
	}
	
	private void DeletePhoto() {
		// Uploads no photo, then fetches the user's photo again so OnDownloadPhoto shows what is
		// now stored; the loading popup stays until that callback hides it.
		Caramel.instance.controller.UploadPhoto(null);
        Caramel.instance.controller.DownloadPhoto(m_user.m_user._number, OnDownloadPhoto);
		SceneUtility.ShowPopupLoading(m_align.GetCamera(), 50.0f);
	}
	private void ApplyPhoto() {
		// Runs only when a gallery file was staged.
		if(null != m_tempPath && string.Empty != m_tempPath) {
			Caramel.instance.controller.UploadPhoto(m_tempPath);
            Caramel.instance.controller.DownloadPhoto(m_user.m_user._number, OnDownloadPhoto);
			SceneUtility.ShowPopupLoading(m_align.GetCamera(), 50.0f);
		} else {}
	}

	// callback
	private void OnDownloadPhoto(Texture2D texture) {
		// The loading popup is hidden first, so it closes even if this popup was destroyed while
		// waiting (Unity's destroyed-object check below).
		SceneUtility.HidePopupLoading();

		if(null == this) {
			return;
		} else {}
		
		if(null != m_imageAvatar) {
			// A null texture means the user has no photo: the photo is cleared and the default
			// picture goes to the avatar and, if it exists, the level pack.
			if(null == texture) {
				m_user.m_photo = null;
				
				Texture2D defTexture = SceneUtility.GetDefaultPhoto();
				CUtility.SetTexture(m_imageAvatar, defTexture);
				
				if(PackLevel.IsExist()) {
					PackLevel.instance.SetPhoto(defTexture);
				}
			} else {	
				m_user.m_photo = texture;
				CUtility.SetTexture(m_imageAvatar, texture);
				
				if(PackLevel.IsExist()) {
					PackLevel.instance.SetPhoto(texture);
				}
			}
		} else {}
		
		return;
	}
}

/*
 * Shows a gift notice with the gifted item's icon and name, as a singleton popup. ShowGlobal
 * creates its own global view and camera, which Destroy later removes; ShowModal uses the caller's
 * parent and camera. Both paths go through Show_Common, which reparents the popup, sets the input
 * receiver, aligns to the camera, fills the fixed texts and looks up the item master by id. OK
 * plays a sound and closes the popup.
 */
using UnityEngine;

public class PopupVisitIncentive : Popup
{
	public UIButtonScaleEx	m_buttonOK;
	public SimpleSprite		m_imageIcon;
	public SpriteText		m_textTitle;
	public SpriteText		m_textComment;
	public SpriteText		m_textName;
	public SpriteText		m_textPS;

	/// <summary>
	/// Set only by ShowGlobal, and released in Destroy.
	/// </summary>
	protected GameObject	m_objectGlobalView = null;

	// instance

	protected static PopupVisitIncentive m_instance = null;
	public static PopupVisitIncentive GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupVisitIncentive>
				("Prefab/Popup/Popup VisitIncentive (Popup Basic)");
		} 
		
		return m_instance;
	}
    public static void DelInstance()
    {
        if (null != m_instance)
        {
            m_instance.Destroy();
            m_instance = null;
        }
    }
    public static bool IsExist()
    {
        if (null == m_instance)
            return false;

        return true;
    }

	public override void Destroy()
	{
		base.Destroy();

		if (null != m_objectGlobalView)
		{
			SceneUtility.DestroyGlobalView(m_objectGlobalView);
			m_objectGlobalView = null;
		}
	}

	// utility

	public void ShowGlobal(UIInputEx recv, _FISHING_ITEM item)
	{
		// Set global view

		m_objectGlobalView = SceneUtility.CreateGlobalView(true);

		// Get camera

		Camera camera = m_objectGlobalView.GetComponent<Camera>();
        // The popup is shown on the new view's camera and parented to that camera's transform.
        Show(camera);
		
		// Common

        Show_Common(camera.transform, camera, recv, item);
	}
	public void ShowModal(Transform parent, Camera cam, UIInputEx recv, UIGroup ui, _FISHING_ITEM item)
	{
        ShowModal(ui, cam);

        // Common

		Show_Common(parent, cam, recv, item);
	}
	protected void Show_Common(Transform parent, Camera cam, UIInputEx recv, _FISHING_ITEM item)
	{		
		this.transform.parent = parent;

		p_recv = recv;

		// Camera
		
		m_align.SetCamera(cam);

		// Assign button
        
		m_buttonOK.scriptToInvokeEx = this;
        m_buttonOK.m_texts[0].Text = "OK";
        m_textTitle.Text = "You received a gift.";
        m_textComment.Text = "A gift has been delivered \nto your mailbox.\nGo claim it!";
        m_textPS.Text = "Thanks for visiting! From Rose";

		// The item's master record supplies the icon texture name and display name.
		_FISHING_ITEM_MAST itemMast = ItemData.Get(item.llItemId);
		CUtility.SetIconItemTexture(m_imageIcon, itemMast.str2dImgName);
		m_textName.Text = itemMast.strItemName;
	}

	// button event

	public override void OnInputEx(GameObject go)
	{
		if (go.name.EndsWith("OK"))
		{
			// Sound
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
			
			DelInstance();
		}
		
		base.OnInputEx(go);
	}
}

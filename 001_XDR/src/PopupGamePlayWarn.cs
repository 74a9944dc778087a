/*
 * Shared modal popup that shows a warning comment. Presses on its collider go to the receiver
 * given to ShowModal, using that camera. GetInstance creates the popup from a prefab on first use,
 * and DelInstance destroys it.
 */
using UnityEngine;

public class PopupGamePlayWarn : Popup
{
	public SpriteText m_textComment;
    public UIBoxCollider m_collider;
		
	protected static PopupGamePlayWarn m_instance = null;

	// singletone
	public static PopupGamePlayWarn GetInstance()
	{
		if(null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupGamePlayWarn>("Prefab/Popup/Popup GamePlay Warn");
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
		else 
		{
		}
	}
	public static bool IsExist()
	{
		if(null == m_instance)
			return false;
		
		return true;
	}
    
    public void ShowModal(Camera cam, Transform parent, UIInputEx recv, UIGroup ui, string comment)
    {
        base.ShowModal(ui, cam);
        m_textComment.Text = comment;
        
        transform.parent = parent;
        // Collider presses are forwarded to recv rather than handled by this popup.
        m_collider.scriptToInvokeEx = recv;
        m_collider.m_camera = cam;
    }
    
    void OnCollider()
    {
    }
}

/*
 * Shows a single-instance confirmation popup with one message line and Set and Cancel buttons.
 * Both buttons forward their input to the receiver passed to ShowModal, which decides what each
 * one does. The popup places itself under the given parent and adds a curtain behind it.
 */
using UnityEngine;

public class PopupAquariumSetCancel : Popup
{
	public UIButtonScaleEx buttonSet;
	public UIButtonScaleEx buttonCancel;
	public SpriteText message;

	protected static PopupAquariumSetCancel m_instance = null;
	public static PopupAquariumSetCancel GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupAquariumSetCancel>("Prefab/Popup/Popup Aquarium SetCancel");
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
		return m_instance != null;
	}

	public void ShowModal(Transform parent, float localZOffset, UIInputEx recv, Camera cam, UIGroup ui, string msg)
	{
		base.ShowModal(ui, cam);
		transform.parent = parent;
		if (transform.parent != null)
		{
			CUtility.SetLocalZPosition(gameObject, localZOffset);
		}
		// The curtain sits 10 units behind the popup in z and is parented to it.
		Curtain curtain = Curtain.Create(cam, transform.position.z + 10.0f);
		curtain.transform.parent = transform;
				
		buttonSet.scriptToInvokeEx = recv;
		buttonSet.spriteText.Text = "Set";
		
		buttonCancel.scriptToInvokeEx = recv;
		buttonCancel.spriteText.Text = "Cancel";
		
		message.Text = msg;
	}
}

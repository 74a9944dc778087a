/*
 * Keeps its GameObject registered as a button action with PopupManager while it is enabled, and
 * unregisters it on disable or destroy. AttachComponent and DetachComponent add or remove the
 * component only when needed. The m_registered flag stops a second add when both OnEnable and
 * Start fire on first activation.
 */
using UnityEngine;

public class RegisterPopupCloseBtn : MonoBehaviour
{
	private bool m_registered = false;

	// Utility public

	public static void AttachComponent(GameObject obj)
	{
		RegisterPopupCloseBtn script = obj.GetComponent<RegisterPopupCloseBtn>();
		if (null == script)
		{
			obj.AddComponent<RegisterPopupCloseBtn>();
		}
	}
	
	public static void DetachComponent(GameObject obj)
	{
		RegisterPopupCloseBtn script = obj.GetComponent<RegisterPopupCloseBtn>();
		if (null != script)
		{
			Destroy(script);
		}
	}

	// MonoBehaviour

	void Start()
	{
		Register();
	}

	void OnEnable()
	{
		Register();
	}

	void OnDisable()
	{
		UnRegister();
	}

	void OnDestroy()
	{
		UnRegister();
	}
	
	// Utility private

	private void Register()
	{
		if (false == m_registered)
		{
			PopupManager.GetInstance().AddBtnAction(gameObject);
			m_registered = true;
		}
	}
	private void UnRegister()
	{
		if (true == m_registered)
		{
			// Removes the entry only if the manager still exists. The flag is cleared in either
			// case, so a later enable registers again.
			if (PopupManager.IsExist())
			{
				PopupManager.GetInstance().RemoveBtnAction(gameObject);
			}
			m_registered = false;
		}
	}
}

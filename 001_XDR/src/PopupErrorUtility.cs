/*
 * Static helpers that turn Caramel errors and exceptions into a title and message and show them in
 * one error popup on a newly created global camera view. ShowPopup does nothing while the current
 * popup's game object is active, so a second error is dropped rather than stacked. HidePopup
 * destroys the popup and releases its view.
 */
using System;
using UnityEngine;

public class PopupErrorUtility
{
	private static GameObject m_objectGlobalView;

	public static bool IsActive()
	{
		if(null != m_popupErr)
			return m_popupErr.gameObject.active;
		
		return false;
	}
	
	private static PopupError m_popupErr = null;
	public static void ShowCaramel(Caramel caramel, Action okHandler)
	{
		ShowPopup("Caramel Error", "Code: " + caramel.intError + "\nDomain: " + caramel.errorDomain.ToString() + "\nMessage: " + caramel.errorMessage + "\nExplain: " + caramel.errorDescription, okHandler);
	}
	
	public static void ShowException(string message, string stack, Action okHandler)
	{
		ShowPopup("Exception", "Message: " + message + "\nStack: " + stack, okHandler);
	}
	
	public static void ShowException(string message, Action okHandler)
	{
		ShowPopup("Exception", message, okHandler);
	}
	
	public static void ShowException(Exception e, Action okHandler)
	{
		ShowPopup("Exception", "Message: " + e.Message + "\nStack: " + e.StackTrace, okHandler);
	}
	
	public static void ShowPopup(string title, string comment, Action okHandler)
	{
		// While a popup is active, later errors return here without being shown.
		if(IsActive()) return;
		
		m_objectGlobalView = SceneUtility.CreateGlobalView(true);
		Camera cam = m_objectGlobalView.GetComponent<Camera>();
		
		m_popupErr = CUtility.Instantiate<PopupError>("Prefab/Popup/Popup Error (Popup Basic)");
		m_popupErr.ShowModal(cam, cam.transform, null, title, comment, okHandler);
	}
	
	public static void HidePopup()
	{
		m_popupErr.Destroy();
		SceneUtility.DestroyGlobalView(m_objectGlobalView);
		m_objectGlobalView = null;
	}
}

/*
 * Shows a captured screenshot with a text field and posts both to a social network through the
 * Caramel controller. SetImage places the popup, adds a curtain and displays the texture. The post
 * button opens a loading popup and sends the image with the typed text. Start subscribes OnFlavor
 * to Caramel flavor events tagged "Loading.Social". When a result arrives, the loading popup is
 * removed, and the popup either shows a failure message, stays open on cancel, or closes itself
 * through OnBtnX.
 */
using UnityEngine;

public class PopupFacebook : MonoBehaviourEx
{
	public SimpleSprite m_ssCapture;
	public UITextField textField;

	Texture2D m_texture;
	Camera m_camera;
	CaramelController m_CaramelController;
	bool m_bUploadFail;

	protected static PopupFacebook m_instance = null;

	// singletone
	public static PopupFacebook GetInstance()
	{
		if(null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupFacebook>("Prefab/Popup/Popup Facebook");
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
		if(m_instance != null)
			return true;
		
		return false;
	}
	
	public virtual void Destroy()
	{
		Destroy(gameObject);
	}
	
	void Start()
	{
		m_CaramelController = Caramel.instance.controller;
		CaramelBehaviour.FlavorHandler(ref Caramel.instance.OnFlavor, OnFlavor, "Loading.Social");
	}
	
	public void SetImage(Transform parent, Camera cam, Texture2D texture)
	{
		transform.parent = parent;
		m_camera = cam;
		
		if(null != cam)
		{
			// The curtain is only added when a camera is given.
			Curtain curtain = Curtain.Create(cam, transform, 1);
			curtain.SetAlpha(0.4f);
		}
		
		m_texture = texture;
		
		CUtility.SetTexture(m_ssCapture, texture);
	}

	void OnBtnX()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		
		if(PackLanding.IsExist())	PackLanding.instance.SetCaptureFlag(false);
		if(AquariumScene.IsExist())	AquariumScene.Instance.SetCaptureFlag(false);
		if(PopupLoading.IsExist())	PopupLoading.DelInstance();
		
		// The handler is removed before the instance is destroyed, so later flavor events no
		// longer reach this popup.
		CaramelBehaviour.RemoveHandler<Flavor>(ref Caramel.instance.OnFlavor, OnFlavor);
		
		m_CaramelController = null;
		DelInstance();
	}

	void OnBtnFacebook()
	{
		if(null != m_texture)
		{
			// The loading popup stays until OnFlavor sees the result and removes it.
			PopupLoading.Create(m_camera, transform, -10);
			string strText = textField.spriteText.Text;
			m_CaramelController.FeedImage(Caramel.SNS.Facebook, strText, m_texture);
		}
	}

	void OnFlavor(Flavor flavor)
	{
		if(flavor.gone)
		{
			if(PopupLoading.IsExist()) 	PopupLoading.DelInstance();
			
			if(Caramel.instance.error == Caramel.Error.SocialNetworkFailed)
			{
				// A failure with an empty description returns here without showing the failure
				// message.
				if(Caramel.instance.errorDescription.Length <= 0) return;
				
				PopupBasicS.GetInstance().ShowGlobal(null, PopupBasicS.Layout.OK, true, false);
				PopupBasicS.GetInstance().SetText("", "Failed to upload picture.\nPlease try again.");
			}
			else if(Caramel.instance.error == Caramel.Error.SocialNetworkCancelled)
			{ 
			}
			else
				OnBtnX();
		}
	}
}

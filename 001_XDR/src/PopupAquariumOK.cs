/*
 * Shows a single-instance OK message popup in one of two forms: text only, or text plus an item's
 * icon, name and count. Awake caches the message's default local position and a copy 60 units
 * lower. Each ShowModal picks one of the two, so the message clears the item row when an item is
 * shown. The OK button forwards input to the given receiver, and OnButtonClose destroys the
 * instance.
 */
using UnityEngine;

public class PopupAquariumOK : Popup
{
	public UIButtonScaleEx buttonOK;
	public SpriteText message;

	/// <summary>
	/// Captured once in Awake, before any ShowModal moves the message.
	/// </summary>
	private Vector3 localPosDefault;
	private Vector3 localPosItem;

	public SimpleSprite imageIcon;
	public SpriteText textItemName;
	public SpriteText textItemCount;
	
	// static member
	protected static PopupAquariumOK m_instance = null;
	public static PopupAquariumOK GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupAquariumOK>("Prefab/Popup/Popup Aquarium OK");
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

	public override void Awake() 
	{
		base.Awake();
		
		localPosDefault = message.transform.localPosition;
		// A default position at y 20 gives an item position at y -40.
		localPosItem = new Vector3(localPosDefault.x, localPosDefault.y - 60, localPosDefault.z);
	}

	//--------------------------------------------------------------
	public void ShowModal(Transform parent, float localZOffset, UIInputEx recv, Camera cam, UIGroup ui, string msg)
	{
		base.ShowModal(ui, cam);
		transform.parent = parent;
		if (transform.parent != null)
		{
			CUtility.SetLocalZPosition(gameObject, localZOffset);
		}
		Curtain curtain = Curtain.Create(cam, transform.position.z + 10.0f);
		curtain.transform.parent = transform;
		
		// Clicks on OK are routed to recv's OnInputEx.
		buttonOK.scriptToInvokeEx = recv;
		buttonOK.spriteText.Text = "OK";
		
		message.Text = msg;
		// Resetting the position matters when the instance is reused, since the item form may have
		// moved the message.
		message.transform.localPosition = localPosDefault;
		
		imageIcon.Hide(true);
		textItemName.Hide(true);
		textItemCount.Hide(true);
	}
	
	public void ShowModal(Transform parent, float localZOffset, UIInputEx recv, Camera cam, UIGroup ui, string msg, long itemId, int itemCount)
	{
		base.ShowModal(ui, cam);
		transform.parent = parent;
		if (transform.parent != null)
		{
			CUtility.SetLocalZPosition(gameObject, localZOffset);
		}
		Curtain curtain = Curtain.Create(cam, transform.position.z + 10.0f);
		curtain.transform.parent = transform;
		
		buttonOK.scriptToInvokeEx = recv;
		buttonOK.spriteText.Text = "OK";
		
		message.Text = msg;
		
		// An unknown item id falls back to the text-only layout with the item row hidden.
		_FISHING_ITEM_MAST item = ItemData.Get(itemId);
		if (item != null)
		{
			message.transform.localPosition = localPosItem;
			CUtility.SetIconItemTexture(imageIcon, item.str2dImgName);
			
			textItemName.Text = item.strItemName;
			
			// The count shows only for items that ItemData.HasCount accepts; otherwise it is
			// hidden.
			if (ItemData.HasCount(item))
			{
				textItemCount.Text = itemCount.ToString();
			}
			else
			{
				textItemCount.Hide(true);
			}
		}
		else
		{
			message.transform.localPosition = localPosDefault;
		
			imageIcon.Hide(true);
			textItemName.Hide(true);
			textItemCount.Hide(true);
		}
	}

	//--------------------------------------------------------------

	public void OnButtonClose()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		DelInstance();
	}
}

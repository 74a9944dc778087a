/*
 * Shows a single-instance purchase dialog for adding aquarium slots, with two message lines and a
 * price in gold or cash. ShowModal stores an item sequence for the receiver to read back, as
 * PopupAquariumMore does when OK is pressed. OK and Close both route to that receiver.
 */
using UnityEngine;

public class PopupAquariumSlotExtend : Popup
{
	public UIButtonScaleEx buttonClose;
	public UIButtonScaleEx buttonOK;
	public SpriteText price;
	public SpriteText message1;
	public SpriteText message2;
	public PackedSprite imageGold;
	public PackedSprite imageCash;
	
	/// <summary>
	/// Zero when the dialog is opened through the overload that takes no sequence.
	/// </summary>
	[HideInInspector] public long itemSeq;

	protected static PopupAquariumSlotExtend m_instance = null;
	public static PopupAquariumSlotExtend GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupAquariumSlotExtend>("Prefab/Popup/Popup Aquarium SlotExtend");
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

	public void ShowModal(Transform parent, float localZOffset, UIInputEx recv, Camera cam, UIGroup ui, string msg1, string msg2, long gameMoneyPrice, long cashMoneyPrice)
	{
		// Delegates to the full overload with a sequence of 0.
		ShowModal(parent, localZOffset, recv, cam, ui, msg1, msg2, gameMoneyPrice, cashMoneyPrice, 0);
	}
	
	public void ShowModal(Transform parent, float localZOffset, UIInputEx recv, Camera cam, UIGroup ui, string msg1, string msg2, long gameMoneyPrice, long cashMoneyPrice, long _itemSeq)
	{
		itemSeq = _itemSeq;
		
		base.ShowModal(ui, cam);
		transform.parent = parent;
		if (transform.parent != null)
		{
			CUtility.SetLocalZPosition(gameObject, localZOffset);
		}
		Curtain curtain = Curtain.Create(cam, transform.position.z + 10.0f);
		curtain.transform.parent = transform;
		
		buttonOK.scriptToInvokeEx = recv;
		buttonOK.spriteText.Text = "Buy";
		
		// Gold wins when the game-money price is positive, the reverse order from
		// PopupAquariumSell. Cash is shown otherwise, even at zero. For example, gold 0 and cash
		// 30 show 30 with the cash icon.
		if (gameMoneyPrice > 0)
		{
			price.Text = string.Format("[#d1b44cff]{0:N0}", gameMoneyPrice);
			imageGold.Hide(false);
			imageCash.Hide(true);
		}
		else
		{
			price.Text = string.Format("[#509cccff]{0:N0}", cashMoneyPrice);
			imageGold.Hide(true);
			imageCash.Hide(false);
		}
		
		buttonClose.scriptToInvokeEx = recv;
		
		message1.Text = msg1;
		message2.Text = msg2;
	}
}

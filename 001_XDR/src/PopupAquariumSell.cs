/*
 * Shows a single-instance sell confirmation popup with two message lines and a price beside a gold
 * or cash icon. ShowModal stores the item sequence and a fish flag, which the input receiver can
 * read back. Both the Sell and the Cancel buttons route to that receiver.
 */
using UnityEngine;

public class PopupAquariumSell : Popup
{
	public UIButtonScaleEx buttonOK;
	public UIButtonScaleEx buttonCancel;
	public SpriteText message1;
	public SpriteText message2;
	public SpriteText price;
	public GameObject imageGold;
	public GameObject imageCash;
	
	/// <summary>
	/// Holds the sequence passed to the latest ShowModal call.
	/// </summary>
	[HideInInspector] public long itemSeqToSell;
	[HideInInspector] public bool isFish = true;

	protected static PopupAquariumSell m_instance = null;
	public static PopupAquariumSell GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupAquariumSell>("Prefab/Popup/Popup Aquarium Sell");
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

	public void ShowModal(Transform parent, float localZOffset, UIInputEx recv, Camera cam, UIGroup ui, string msg1, string msg2, long itemSeq, bool fish, long gameMoneyPrice, long cashMoneyPrice)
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
		buttonOK.spriteText.Text = "Sell";
		
		buttonCancel.scriptToInvokeEx = recv;
		buttonCancel.spriteText.Text = "Cancel";
		
		message1.Text = msg1;
		message2.Text = msg2;
		
		itemSeqToSell = itemSeq;
		
		isFish = fish;
		
		// Cash wins when both prices are positive. Otherwise the game-money price is shown, even
		// if it is zero. For example, gold 1000 and cash 5 show 5 with the cash icon.
		if (cashMoneyPrice > 0)
		{
			price.Text = string.Format("{0:N0}", cashMoneyPrice);
			imageGold.SetActiveRecursively(false);
			imageCash.SetActiveRecursively(true);
		}
		else
		{
			price.Text = string.Format("{0:N0}", gameMoneyPrice);
			imageGold.SetActiveRecursively(true);
			imageCash.SetActiveRecursively(false);
		}
	}
}

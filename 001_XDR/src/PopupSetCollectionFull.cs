/*
 * Lists the rewards produced by collecting all aquarium sets in a grid of four per row, with an OK
 * button that closes the popup. It can show on its own global camera view (ShowGlobal) or as a
 * modal under a given parent (ShowModal). Both paths end in Show_Common, which wires the button
 * and fills the scroll list. Destroy also removes any global view the popup created.
 */
using UnityEngine;

public class PopupSetCollectionFull : Popup 
{
	public UIButtonScaleEx m_buttonOK;
	public UIScrollListEx scrollItems;
	public GameObject prefabListItem;

	// Global View.
	protected GameObject			m_objectGlobalView;
	private bool gotAll = true;
	public bool GotAll
	{
		get
		{
			return gotAll;
		}
		set
		{
			gotAll = value;
		}
	}

	//////////////////////////////////////////////////////
	protected static PopupSetCollectionFull m_instance = null;
	static public PopupSetCollectionFull GetInstance()
	{
		if( null == m_instance )
		{
			m_instance = CUtility.Instantiate<PopupSetCollectionFull>("Prefab/Popup/Popup SetCollectionFull");
		}

		return m_instance;
	}

	new static public void DelInstance()
	{
		if( null != m_instance )
		{
			m_instance.Destroy();
			m_instance = null;
		}
	}

	static public bool IsExist()
	{
		return (null == m_instance) ? false : true;
	}

	// Override
	public override void Destroy()
	{
		base.Destroy();

		if( null != m_objectGlobalView )
		{
			SceneUtility.DestroyGlobalView(m_objectGlobalView);
			m_objectGlobalView = null;
		}
	}

	// Global Show.
	public void ShowGlobal(UIInputEx recv, CYLERIX_FISHING_GetAquariumSetProduceAllToC msg)
	{
		m_objectGlobalView	= SceneUtility.CreateGlobalView(true);
		Camera cam			= m_objectGlobalView.GetComponent<Camera>();

		// Set PopupBasic instance.
		base.Show(cam);
		Show_Common(cam.transform, cam, recv, msg);
	}

	public void ShowModal(Transform parent, Camera cam, UIInputEx recv, UIGroup ui, CYLERIX_FISHING_GetAquariumSetProduceAllToC msg)
	{
		base.ShowModal(ui, cam);

		Show_Common(parent, cam, recv, msg);
	}

	// Common Show.
	protected void Show_Common(Transform parent, Camera cam, UIInputEx recv, CYLERIX_FISHING_GetAquariumSetProduceAllToC msg)
	{
		base.transform.parent	= parent;
		p_recv					= recv;

		m_align.SetCamera(cam);

		// Button
		m_buttonOK.scriptToInvokeEx = this;
		m_buttonOK.m_texts[0].Text = "OK";

		// Only entries with nResult 0 and a known reward item take a slot, and index counts just
		// those. For example, the sixth kept reward (index 5) goes to row 1, column 1.
		int index = 0;
		int row = 0;
		int col = 0;
		SetCollectionFullListItem item = null;
		foreach (CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC item_msg in msg.vecInfo)
		{
			if (item_msg.nResult == 0)
			{
				_FISHING_ITEM_MAST item_mast = ItemData.Get(item_msg.llRewardItemId);
				if (item_mast != null)
				{
					row = index / 4;
					col = index % 4;
					// An existing row is reused when GetItem returns one; otherwise a new row is
					// built from the prefab, and rows fill in order as index grows.
					item = (SetCollectionFullListItem)scrollItems.GetItem(row);
					if (item == null)
					{
						item = (SetCollectionFullListItem)scrollItems.CreateItem(prefabListItem);
					}
					if (item != null)
					{
						item.SetItem(col, item_msg);
					}
					
					index += 1;
				}
			}
		}
	}

	// Override.
	public override void OnInputEx(GameObject go)
	{
		// The close sound and DelInstance run first, and base.OnInputEx still receives the click
		// afterwards.
		if ( go.name.EndsWith("OK"))
		{
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
			DelInstance();
		}

		base.OnInputEx(go);
	}
}

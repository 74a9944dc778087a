/*
 * Handles one reward cell. It starts with only its background visible, and when given a successful
 * reward with a known item it shows the item icon and reward count; otherwise it resets to the
 * empty look.
 */
using UnityEngine;

public class SetCollectionFullListItemCol : MonoBehaviour
{
	public SimpleSprite imageIcon = null;
	public PackedSprite imageBg = null;
	public SpriteText textCount = null;
	public PackedSprite imageCountBg;
	private bool m_started = false;

	// Use this for initialization
	void Start ()
	{
		if (m_started)
		{
			return;
		}
		m_started = true;
		
		this.Reset();
	}

	void Reset()
	{
		imageIcon.Hide(true);
		imageBg.Hide(false);
		textCount.Hide(true);
		imageCountBg.Hide(true);
	}

	public void SetItem(CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC msg)
	{
		// Start is called here if Unity has not run it yet, so the reset happens before the first
		// fill; m_started keeps it from running twice.
		if (!m_started)
		{
			Start();
		}

		if (msg == null || msg.nResult != 0)
		{
			this.Reset();
			return;
		}

		_FISHING_ITEM_MAST item_mast = ItemData.Get(msg.llRewardItemId);
		if (item_mast == null)
		{
			this.Reset();
			return;
		}

		imageIcon.Hide(false);
		imageBg.Hide(false);
		textCount.Hide(false);
		imageCountBg.Hide(false);

        CUtility.SetIconItemTexture(imageIcon, item_mast.str2dImgName);

        textCount.Text = msg.nRewardItemCount.ToString();
	}
}

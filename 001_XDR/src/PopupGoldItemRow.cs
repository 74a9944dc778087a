/*
 * One gold package entry in the shop. SetItem stores the item and the buy callback, fills in the
 * gold amount and cash price, and centres the price label and its icon around the button. OnBtnBuy
 * returns the stored item through the callback.
 */
using UnityEngine;

public class PopupGoldItemRow : MonoBehaviour
{
	public delegate void BuyGoldCallback(_FISHING_ITEM_MAST item);

	public UIButtonScaleEx m_btnBuy;

	public SimpleSprite m_goldImage;

	public SpriteText m_textGold;

	private _FISHING_ITEM_MAST m_item;

	/// <summary>
	/// Set by SetItem. OnBtnBuy calls it without a null check, so SetItem must run with a non-null
	/// callback before the button is pressed.
	/// </summary>
	private BuyGoldCallback m_buyGoldCallback;

	private void OnDestroy()
	{
		m_btnBuy = null;
		m_goldImage = null;
		m_textGold = null;
	}

	public void SetItem(_FISHING_ITEM_MAST item, BuyGoldCallback buyGoldCallback)
	{
		m_item = item;
		m_buyGoldCallback = buyGoldCallback;
		if (item != null)
		{
			m_textGold.Text = CUtility.MoneyToStringComma(item.nBuyCount);
			m_btnBuy.m_texts[0].Text = CUtility.MoneyToStringComma(item.llSaleCashMoney);
			m_btnBuy.m_texts[0].CalcSize();
			// The label and icon are placed symmetrically, offset = (57 + label width) / 2. For
			// example, a label 43 wide gives an offset of 50, so the text sits at x = 50 and the
			// icon at x = -50.
			float offset = (57f + m_btnBuy.m_texts[0].renderer.bounds.size.x) * 0.5f;
			CUtility.SetLocalXPosition(m_btnBuy.m_texts[0].gameObject, offset);
			CUtility.SetLocalXPosition(m_btnBuy.m_images[0].gameObject, 0f - offset);
			string imageName = item.str2dImgName;
			CUtility.SetIconItemTexture(m_goldImage, imageName);
		}
	}

	public void OnBtnBuy()
	{
		// Passes whatever item SetItem stored, including null if SetItem was given null.
		m_buyGoldCallback(m_item);
	}
}

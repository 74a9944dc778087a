/*
 * Shows one shop entry's purchase count and cash price, and when the buy button is pressed hands
 * the item master stored by SetItem to the callback given with it; before SetItem runs, pressing
 * buy does nothing.
 */
using UnityEngine;

public class ListItem_StoneShop : MonoBehaviour
{
	public delegate void BuyCallback(_FISHING_ITEM_MAST itemMast);

	public UIButtonScaleEx m_btnBuy;
	public SpriteText m_textCount;
    public SpriteText m_textStoneCount;

	private BuyCallback m_buyCallback;
	private _FISHING_ITEM_MAST m_itemMast;

	public void SetItem(_FISHING_ITEM_MAST itemMast, BuyCallback buyCallback)
	{
		m_itemMast = itemMast;
		m_buyCallback = buyCallback;

		m_textCount.Text = "x" + itemMast.nBuyCount.ToString();
        m_textStoneCount.Text = string.Empty;
		m_btnBuy.m_texts[0].Text = itemMast.llSaleCashMoney.ToString();
	}

	public void OnBtnBuy()
	{
		if (m_buyCallback != null)
		{
			m_buyCallback(m_itemMast);
		}
	}
}

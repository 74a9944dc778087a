/*
 * One cash shop row. SetItem fills the price button, the cash amount and the icon for an item, and
 * keeps a callback that OnBtnBuy calls with that item.
 */
using UnityEngine;

public class PopupCashItemRow : MonoBehaviour
{
	public delegate void BuyCashCallback( Item item );

	public UIButtonScaleEx m_btnBuy;

	public SimpleSprite m_cashImage;
	public SpriteText m_textCash;

	private Item m_item;
	private BuyCashCallback m_buyCashCallback;

	void OnDestroy()
	{
		m_btnBuy = null;
		
		m_cashImage = null;
		m_textCash = null;
	}

	public void SetItem( Item item, BuyCashCallback buyCashCallback )
	{
		m_item = item;
		m_buyCashCallback = buyCashCallback;

		string btnItemText = string.Empty;

		if( "$" == item._monetaryUnit )
		{
			btnItemText = "$";
		}
		
		// Builds the label from the comma-formatted whole price plus any decimal part of the raw
		// price. For example, 4.99 in "$" becomes "$", then the whole part 4, then ".99"; any
		// other unit is appended at the end instead.
		btnItemText += CUtility.MoneyToStringComma( ( long )item._price );

		string strPrice = item._price.ToString();

		int decimalPoint = strPrice.IndexOf( '.' );
		if( decimalPoint != -1 )
		{
			btnItemText += strPrice.Substring( decimalPoint );
		}
		
		if( "$" != item._monetaryUnit )
			btnItemText += item._monetaryUnit;
		
		m_btnBuy.m_texts[ 0 ].Text = btnItemText;
		m_textCash.Text = CUtility.MoneyToStringComma( item._totalCount );

		string str2dImgName = "U_MoneyImage_001";
		_FISHING_ITEM_MAST item_mst = ItemData.Get( long.Parse( item._type ) );
		if( null != item_mst ) str2dImgName = item_mst.str2dImgName;
		CUtility.SetIconItemTexture( m_cashImage, str2dImgName );
	}

	public void OnBtnBuy()
	{
		m_buyCashCallback( m_item );
	}
}

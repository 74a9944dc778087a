/*
 * Shows a single-instance popup for buying or selling an aquarium. When isPurchase is true,
 * aquariumIdOrSeq is an item id looked up in ItemData, and the popup shows the price, description,
 * default and max slots and gold capacity. When it is false, the value is an owned aquarium
 * sequence looked up through GameGlobal.me, and the popup shows the sale price, fish count and a
 * warning. Missing data on either path leads to HideAll. The chosen price stays in public fields,
 * and the Buy or Sell button forwards to the receiver.
 */
using UnityEngine;

public class PopupAquariumTrade : Popup
{
	public UIButtonScaleEx buttonBuy;
	public PackedSprite imageCashBuy;
	public PackedSprite imageGoldBuy;
	public SpriteText textPriceBuy;
	public UIButtonScaleEx buttonSell;
	public PackedSprite imageGoldSell;
	public SpriteText textPriceSell;
	public SpriteText textMessage;
	public SpriteText textDescription;
	public SimpleSprite imageIcon;
	public PackedSprite imageWide;
	public PackedSprite imageSlot;
	public SpriteText textSlot;
	public SpriteText textSlotMax;
	public PackedSprite imageFish;
	public SpriteText textFish;
	public PackedSprite imageGoldMax;
	public SpriteText textGoldMax;
	
	/// <summary>
	/// Item id when buying, owned aquarium sequence when selling. Which one it holds depends on
	/// isPurchase.
	/// </summary>
	[HideInInspector] public long aquariumIdOrSeq;
	[HideInInspector] public bool isPurchase = true;
	/// <summary>
	/// Set only on the buy path. The sell path sets price but leaves this flag as it was last set.
	/// </summary>
	[HideInInspector] public bool isGameMoney = true;
	[HideInInspector] public long price = 0;
	
	/// <summary>
	/// Gap in local units between the slot count and the max-slot label, used to place the count to
	/// the label's left.
	/// </summary>
	private float offsetTextSlot = -10;
	
	// static member
	protected static PopupAquariumTrade m_instance = null;
	public static PopupAquariumTrade GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupAquariumTrade>("Prefab/Popup/Popup Aquarium Trade");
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
	}
	
	public void ShowModal(Transform parent, float localZOffset, UIInputEx recv, Camera cam, UIGroup ui, long _aquariumIdOrSeq, bool _isPurchase)
	{
		base.ShowModal(ui, cam);
		transform.parent = parent;
		if (transform.parent != null)
		{
			CUtility.SetLocalZPosition(gameObject, localZOffset);
		}
		Curtain curtain = Curtain.Create(cam, transform.position.z + 10.0f);
		curtain.transform.parent = transform;
		
		isPurchase = _isPurchase;
		aquariumIdOrSeq = _aquariumIdOrSeq;
		
		if (isPurchase)
		{
			buttonSell.Hide(true);
			
			imageFish.Hide(true);
			textFish.Hide(true);
			
			_FISHING_ITEM_MAST item = ItemData.Get(aquariumIdOrSeq);
			if (item != null)
			{
				buttonBuy.scriptToInvokeEx = recv;
				buttonBuy.spriteText.Text = "Buy";
				
				isGameMoney = true;
				// The cash price takes priority. If neither price is positive, the currency stays
				// gold at 0.
				price = 0;
				if (item.llSaleCashMoney > 0)
				{
					isGameMoney = false;
					price = item.llSaleCashMoney;
				}
				else if (item.llSaleGameMoney > 0)
				{
					isGameMoney = true;
					price = item.llSaleGameMoney;
				}
				imageGoldBuy.Hide(!isGameMoney);
				imageCashBuy.Hide(isGameMoney);
				textPriceBuy.Text = string.Format(isGameMoney ? "[#d1b44cff]{0:N0}" : "[#509cccff]{0:N0}", price);
				
				textMessage.Text = string.Format("Buy\n[#124193ff]{0}[#454545ff]?", item.strItemName);
				textDescription.Text = item.strItemDesc;
				
				CUtility.SetIconItemTexture(imageIcon, item.str2dImgName);
				
				// The wide value counts from 1 in item data: 0 hides the image, and n plays
				// animation n-1, so 2 plays animation 1.
				imageWide.Hide(item.nAquariumWide == 0);
				if (item.nAquariumWide > 0)
				{
					imageWide.PlayAnim(item.nAquariumWide - 1);
				}
				
				textSlot.Text = item.nAquariumDefaultSlotCnt.ToString();
				textSlotMax.Text = string.Format("(Max {0:D})", item.nAquariumMaxSlotCnt);
				// Puts the count to the left of the max label at the label's x minus its width
				// plus the -10 offset. For example, a label at x 100 that is 60 wide puts the
				// count at x 30.
				textSlot.transform.localPosition = new Vector3(
					textSlotMax.transform.localPosition.x - (textSlotMax.BottomRight.x - textSlotMax.TopLeft.x) + offsetTextSlot,
					textSlot.transform.localPosition.y,
					textSlot.transform.localPosition.z
				);
				
				// nSpecialValue is shown as the gold capacity on both the buy and the sell path.
				textGoldMax.Text = string.Format("{0:N0}", item.nSpecialValue);
			}
			else
			{
				HideAll();
			}
		}
		else
		{
			buttonBuy.Hide(true);
			
			imageSlot.Hide(true);
			textSlot.Hide(true);
			textSlotMax.Hide(true);
			
			_FISHING_AquariumInfo info = GameGlobal.me.GetAquariumInfoBySeq(aquariumIdOrSeq);
			if (info != null)
			{
				_FISHING_ITEM_MAST item = ItemData.Get(info.llAquariumItemId);
				if (item != null)
				{
					buttonSell.scriptToInvokeEx = recv;
					buttonSell.spriteText.Text = "Sell";
					
					// The sale price comes from GameGlobal.me, not from item data, and the sell
					// side has only a gold icon.
					price = GameGlobal.me.GetAquariumSalePriceBySeq(aquariumIdOrSeq);
					textPriceSell.Text = string.Format("{0:N0}", price);
					
					textMessage.Text = string.Format("Sell\n[#124193ff]{0}[#454545ff]?", item.strItemName);
					textDescription.Text = "[#f95e24ff]! Any fish in your aquarium will also be sold.";
					
					CUtility.SetIconItemTexture(imageIcon, item.str2dImgName);
					
					imageWide.Hide(item.nAquariumWide == 0);
					if (item.nAquariumWide > 0)
					{
						imageWide.PlayAnim(item.nAquariumWide - 1);
					}
					
					textFish.Text = string.Format("[#70fdffff]{0:D}[#2fdaebff]/{1:D}", info.lstAquariumFishInfo.Count, info.nAquariumSize);
					textGoldMax.Text = string.Format("{0:N0}", item.nSpecialValue);
				}
				else
				{
					HideAll();
				}
			}
			else
			{
				HideAll();
			}
		}
	}

	/// <summary>
	/// Empties the popup except for elements not listed here.
	/// </summary>
	private void HideAll()
	{
		buttonSell.Hide(true);
		buttonBuy.Hide(true);
		
		textMessage.Hide(true);
		textDescription.Hide(true);
		
		imageFish.Hide(true);
		textFish.Hide(true);
		
		imageSlot.Hide(true);
		textSlot.Hide(true);
		textSlotMax.Hide(true);
		
		imageGoldMax.Hide(true);
		textGoldMax.Hide(true);
		
		imageIcon.Hide(true);
		imageWide.Hide(true);
	}
	
	//--------------------------------------------------------------
	public void OnButtonClose()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		DelInstance();
	}
}

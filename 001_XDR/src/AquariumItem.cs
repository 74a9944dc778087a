/*
 * A scrolling-list cell that shows one aquarium in one of several modes: viewing your own, viewing
 * a buddy's, picking a target for moving fish, buying from the item catalog, or selling. Each
 * public Init method looks up the aquarium record or catalog item and, if that fails, falls back
 * to an empty cell. Otherwise it stores the id and calls a private Init of the same name, which
 * sets which buttons, images and texts are visible. For the owned modes, Update refreshes the
 * production gauge about once a second. The button handlers open popups or load scenes on
 * whichever of KeepnetScene or AquariumScene currently exists.
 */
using XDR;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AquariumItem : MonoBehaviourEx
{
	/// <summary>
	/// Display mode of the cell. Update, the gauge refresh and the View and Set handlers branch on
	/// it. Empty is set by both empty-init methods.
	/// </summary>
	public enum ItemType
	{
		Empty,
		View,
		ViewBuddy,
		Select,
		Buy,
		Sell
	}

	private const float offsetTextSlotMax = 10f;

	public AquariumItem.ItemType itemType;

	public UIButtonScaleEx buttonBuy;

	public PackedSprite imageCashBuy;

	public PackedSprite imageGoldBuy;

	public UIButtonScaleEx buttonDisabled;

	public UIButtonScaleEx buttonMore;

	public UIButtonScaleEx buttonPreview;

	public UIButtonScaleEx buttonSell;

	public UIButtonScaleEx buttonSet;

	public UIButtonScaleEx buttonSetOn;

	public UIButtonScaleEx buttonView;

	public PackedSprite imageBg;

	public PackedSprite imageDelegate;

	public PackedSprite imageFull;

	public PackedSpriteEx imageGauge;

	public PackedSprite imageGaugeBg;

	public PackedSprite imageGoldMax;

	public SimpleSprite imageIcon;

	public PackedSprite imageSlot;

	public PackedSprite imageWide;

	public SpriteText textFish;

	public SpriteText textGoldMax;

	public SpriteText textName;

	public SpriteText textProgress;

	public SpriteText textSlot;

	public SpriteText textSlotMax;

	/// <summary>
	/// Catalog item id in Buy mode, and the player's aquarium sequence number in every other mode.
	/// Zero means no aquarium, and Hide and the empty-init methods reset it to zero.
	/// </summary>
	[HideInInspector]
	public long aquariumIdOrSeq;

	/// <summary>
	/// Fish type being placed. Only InitSelect assigns it. IsRequiredFish reads it, and the Set
	/// button passes it on to the fish-set popup.
	/// </summary>
	[HideInInspector]
	public int targetFishType;

	/// <summary>
	/// Cached result of IsRequiredFish, computed only in InitSelect. It decides whether buttonSetOn
	/// or buttonSet is shown, and InitBuy reuses whatever value it last held.
	/// </summary>
	private bool isRequiredFish;

	/// <summary>
	/// Time of the last completed gauge refresh. Starting at MinValue makes the first Update check
	/// pass at once.
	/// </summary>
	private DateTime lastUpdate = DateTime.MinValue;

	/// <summary>
	/// Popup z offset used when popups are opened over KeepnetScene instead of the aquarium scene's
	/// own default offset.
	/// </summary>
	private float popupOffsetForKeepnet = -100f;

	private void Start()
	{
	}

	/// <summary>
	/// Polls the gauge for the View, Select and Sell modes only. The excluded types match the early
	/// return inside UpdateGoldMaxAndSetCollection.
	/// </summary>
	private void Update()
	{
		if (this.itemType != AquariumItem.ItemType.Empty && this.itemType != AquariumItem.ItemType.Buy && this.itemType != AquariumItem.ItemType.ViewBuddy)
		{
			// lastUpdate is only stamped at the end of a refresh that ran through, so this
			// throttle holds the refresh to about once per second.
			if ((DateTime.Now - this.lastUpdate).TotalSeconds >= 1.0)
			{
				this.UpdateGoldMaxAndSetCollection();
			}
		}
	}

	/// <summary>
	/// Routes every button's events to the given container. A null container is ignored and the
	/// previous containers are kept.
	/// </summary>
	public void SetContainer(IUIContainer container)
	{
		if (container != null)
		{
			this.buttonMore.Container = container;
			this.buttonPreview.Container = container;
			this.buttonView.Container = container;
			this.buttonBuy.Container = container;
			this.buttonSell.Container = container;
			this.buttonDisabled.Container = container;
			this.buttonSet.Container = container;
			this.buttonSetOn.Container = container;
		}
	}

	/// <summary>
	/// Shows or hides every widget of the cell at once. It also clears aquariumIdOrSeq, so any
	/// caller that hides and later needs the id must set it again afterwards.
	/// </summary>
	public void Hide(bool hide)
	{
		this.aquariumIdOrSeq = 0L;
		this.buttonMore.Hide(hide);
		this.buttonPreview.Hide(hide);
		this.buttonView.Hide(hide);
		this.buttonBuy.Hide(hide);
		this.buttonSell.Hide(hide);
		this.buttonDisabled.Hide(hide);
		this.buttonSet.Hide(hide);
		this.buttonSetOn.Hide(hide);
		this.imageBg.Hide(hide);
		this.imageDelegate.Hide(hide);
		this.imageFull.Hide(hide);
		this.imageGauge.Hide(hide);
		this.imageGaugeBg.Hide(hide);
		this.imageGoldMax.Hide(hide);
		this.imageIcon.Hide(hide);
		this.imageSlot.Hide(hide);
		this.imageWide.Hide(hide);
		this.textFish.Hide(hide);
		this.textGoldMax.Hide(hide);
		this.textName.Hide(hide);
		this.textProgress.Hide(hide);
		this.textSlot.Hide(hide);
		this.textSlotMax.Hide(hide);
	}

	/// <summary>
	/// Each public Init method follows the same order: look up the record, then the catalog item,
	/// and fall back to InitEmpty if either is missing. The id is stored before the private
	/// overload runs because that overload reads aquariumIdOrSeq for the delegate badge and for the
	/// gauge.
	/// </summary>
	public void InitView(long aquariumSeq)
	{
		_FISHING_AquariumInfo aquariumInfoBySeq = GameGlobal.me.GetAquariumInfoBySeq(aquariumSeq);
		if (aquariumInfoBySeq == null)
		{
			this.InitEmpty();
			return;
		}
		_FISHING_ITEM_MAST item = ItemData.Get(aquariumInfoBySeq.llAquariumItemId);
		if (item == null)
		{
			this.InitEmpty();
			return;
		}
		this.aquariumIdOrSeq = aquariumSeq;
		this.InitView(aquariumInfoBySeq, item);
	}

	/// <summary>
	/// Same pattern as InitView, but the aquarium is looked up in the buddy's data instead of the
	/// player's.
	/// </summary>
	public void InitViewBuddy(long aquariumSeq)
	{
		_FISHING_AquariumInfo aquariumInfoBySeq = GameGlobal.buddy.GetAquariumInfoBySeq(aquariumSeq);
		if (aquariumInfoBySeq == null)
		{
			this.InitEmpty();
			return;
		}
		_FISHING_ITEM_MAST item = ItemData.Get(aquariumInfoBySeq.llAquariumItemId);
		if (item == null)
		{
			this.InitEmpty();
			return;
		}
		this.aquariumIdOrSeq = aquariumSeq;
		this.InitViewBuddy(aquariumInfoBySeq, item);
	}

	public void InitSelect(long aquariumSeq, int fishType)
	{
		_FISHING_AquariumInfo aquariumInfoBySeq = GameGlobal.me.GetAquariumInfoBySeq(aquariumSeq);
		if (aquariumInfoBySeq == null)
		{
			this.InitEmpty();
			return;
		}
		_FISHING_ITEM_MAST item = ItemData.Get(aquariumInfoBySeq.llAquariumItemId);
		if (item == null)
		{
			this.InitEmpty();
			return;
		}
		this.aquariumIdOrSeq = aquariumSeq;
		this.InitSelect(aquariumInfoBySeq, item, fishType);
	}

	/// <summary>
	/// Here the argument is a catalog item id, not an owned aquarium's sequence number. A missing
	/// item leads to InitBuyEmpty, which leaves even the background hidden.
	/// </summary>
	public void InitBuy(long aquariumId)
	{
		_FISHING_ITEM_MAST aquariumItemInfo = ItemData.Get(aquariumId);
		if (aquariumItemInfo == null)
		{
			this.InitBuyEmpty();
			return;
		}
		this.aquariumIdOrSeq = aquariumId;
		this.InitBuy(aquariumItemInfo);
	}

	public void InitSell(long aquariumSeq)
	{
		_FISHING_AquariumInfo aquariumInfoBySeq = GameGlobal.me.GetAquariumInfoBySeq(aquariumSeq);
		if (aquariumInfoBySeq == null)
		{
			this.InitEmpty();
			return;
		}
		_FISHING_ITEM_MAST item = ItemData.Get(aquariumInfoBySeq.llAquariumItemId);
		if (item == null)
		{
			this.InitEmpty();
			return;
		}
		this.aquariumIdOrSeq = aquariumSeq;
		this.InitSell(aquariumInfoBySeq, item);
	}

	/// <summary>
	/// Hides everything and then shows only the background, so an empty slot still keeps its frame
	/// in the list.
	/// </summary>
	public void InitEmpty()
	{
		this.itemType = AquariumItem.ItemType.Empty;
		this.aquariumIdOrSeq = 0L;
		this.Hide(true);
		this.imageBg.Hide(false);
	}

	/// <summary>
	/// Like InitEmpty, but it does not re-show the background, so the slot becomes fully invisible.
	/// </summary>
	public void InitBuyEmpty()
	{
		this.itemType = AquariumItem.ItemType.Empty;
		this.aquariumIdOrSeq = 0L;
		this.Hide(true);
	}

	/// <summary>
	/// In buddy mode this returns before touching any widget, so the cell keeps its previous type
	/// and look.
	/// </summary>
	private void InitView(_FISHING_AquariumInfo ai, _FISHING_ITEM_MAST im)
	{
		if (GameGlobal.BuddyModeCheck())
		{
			return;
		}
		this.itemType = AquariumItem.ItemType.View;
		this.buttonBuy.Hide(true);
		this.buttonDisabled.Hide(true);
		this.buttonSell.Hide(true);
		this.buttonSetOn.Hide(true);
		this.buttonSet.Hide(false);
		this.buttonMore.Hide(false);
		this.buttonPreview.Hide(true);
		this.buttonView.Hide(false);
		this.buttonView.spriteText.Text = "View";
		this.imageBg.Hide(false);
		this.imageIcon.Hide(false);
		CUtility.SetIconItemTexture(this.imageIcon, im.str2dImgName);
		// nAquariumWide picks the wide-tank badge. Zero hides it, and a positive value n plays
		// animation n-1; for example, 2 plays animation 1.
		this.imageWide.Hide(im.nAquariumWide == 0);
		if (im.nAquariumWide > 0)
		{
			this.imageWide.PlayAnim(im.nAquariumWide - 1);
		}
		// The delegate badge appears only when this aquarium is the one set on the player's
		// profile.
		this.imageDelegate.Hide(this.aquariumIdOrSeq != GameGlobal.me.m_userInfo.llProfileAquariumItemSeq);
		this.textName.Hide(false);
		this.textName.Text = GameGlobal.me.GetAquariumNickName(ai.llItemSeq);
		this.imageSlot.Hide(true);
		this.textSlot.Hide(true);
		this.textSlotMax.Hide(true);
		this.textFish.Hide(false);
		// Fish count over capacity, each wrapped in its own color tag. For example, 3 fish in a
		// size-10 tank give 3 then /10.
		this.textFish.Text = string.Format("[#70fdffff]{0:D}[#2fdaebff]/{1:D}", ai.lstAquariumFishInfo.Count, ai.nAquariumSize);
		this.imageGoldMax.Hide(true);
		this.textGoldMax.Hide(true);
		// Draws the gauge right away instead of waiting up to one second for Update.
		this.UpdateGoldMaxAndSetCollection();
	}

	/// <summary>
	/// Runs only in buddy mode, which is the reverse guard of the other private Init methods.
	/// </summary>
	private void InitViewBuddy(_FISHING_AquariumInfo ai, _FISHING_ITEM_MAST im)
	{
		if (!GameGlobal.BuddyModeCheck())
		{
			return;
		}
		this.itemType = AquariumItem.ItemType.ViewBuddy;
		this.buttonBuy.Hide(true);
		this.buttonDisabled.Hide(true);
		this.buttonSell.Hide(true);
		this.buttonSetOn.Hide(true);
		this.buttonSet.Hide(true);
		this.buttonMore.Hide(true);
		this.buttonPreview.Hide(true);
		this.buttonView.Hide(false);
		this.buttonView.spriteText.Text = "View";
		// View is the only button left, so it is moved to x = 0 to center it. The y and z values
		// are kept.
		this.buttonView.transform.localPosition = new Vector3(0f, this.buttonView.transform.localPosition.y, this.buttonView.transform.localPosition.z);
		this.imageBg.Hide(false);
		this.imageIcon.Hide(false);
		CUtility.SetIconItemTexture(this.imageIcon, im.str2dImgName);
		this.imageWide.Hide(im.nAquariumWide == 0);
		if (im.nAquariumWide > 0)
		{
			this.imageWide.PlayAnim(im.nAquariumWide - 1);
		}
		this.imageDelegate.Hide(this.aquariumIdOrSeq != GameGlobal.buddy.m_userInfo.llProfileAquariumItemSeq);
		this.textName.Hide(false);
		// A buddy's cell shows the catalog item name, not the player's own nickname for the tank.
		this.textName.Text = im.strItemName;
		this.imageSlot.Hide(true);
		this.textSlot.Hide(true);
		this.textSlotMax.Hide(true);
		this.textFish.anchor = SpriteText.Anchor_Pos.Middle_Center;
		// The fish count is also centered, by anchoring it to the middle and moving it to x = 0.
		this.textFish.transform.localPosition = new Vector3(0f, this.textFish.transform.localPosition.y, this.textFish.transform.localPosition.z);
		this.textFish.Hide(false);
		this.textFish.Text = string.Format("[#70fdffff]{0:D}[#2fdaebff]/{1:D}", ai.lstAquariumFishInfo.Count, ai.nAquariumSize);
		this.imageGoldMax.Hide(true);
		this.textGoldMax.Hide(true);
		// Buddy cells have no production gauge, and Update skips ViewBuddy, so the gauge stays
		// hidden.
		this.HideGoldMaxAndSetCollection();
	}

	private void InitSelect(_FISHING_AquariumInfo ai, _FISHING_ITEM_MAST im, int fishType)
	{
		if (GameGlobal.BuddyModeCheck())
		{
			return;
		}
		this.itemType = AquariumItem.ItemType.Select;
		// targetFishType must be set before IsRequiredFish runs, because that method reads it
		// along with aquariumIdOrSeq.
		this.targetFishType = fishType;
		this.isRequiredFish = this.IsRequiredFish();
		this.buttonBuy.Hide(true);
		this.buttonDisabled.Hide(true);
		this.buttonSell.Hide(true);
		this.buttonSetOn.Hide(!this.isRequiredFish);
		this.buttonSet.Hide(this.isRequiredFish);
		this.buttonMore.Hide(false);
		this.buttonPreview.Hide(true);
		// In the keepnet scene every tank can be chosen. In the aquarium scene the tank currently
		// on display hides its Select button, since fish cannot be moved into the tank they are
		// already in.
		if (KeepnetScene.IsExist())
		{
			this.buttonView.Hide(false);
			this.buttonView.spriteText.Text = "Select";
		}
		else if (AquariumScene.IsExist() && AquariumScene.Instance.currentAquariumSeq == this.aquariumIdOrSeq)
		{
			this.buttonView.Hide(true);
		}
		else
		{
			this.buttonView.Hide(false);
			this.buttonView.spriteText.Text = "Select";
		}
		this.imageBg.Hide(false);
		this.imageIcon.Hide(false);
		CUtility.SetIconItemTexture(this.imageIcon, im.str2dImgName);
		this.imageWide.Hide(im.nAquariumWide == 0);
		if (im.nAquariumWide > 0)
		{
			this.imageWide.PlayAnim(im.nAquariumWide - 1);
		}
		this.imageDelegate.Hide(this.aquariumIdOrSeq != GameGlobal.me.m_userInfo.llProfileAquariumItemSeq);
		this.textName.Hide(false);
		this.textName.Text = GameGlobal.me.GetAquariumNickName(ai.llItemSeq);
		this.imageSlot.Hide(true);
		this.textSlot.Hide(true);
		this.textSlotMax.Hide(true);
		this.textFish.Hide(false);
		this.textFish.Text = string.Format("[#70fdffff]{0:D}[#2fdaebff]/{1:D}", ai.lstAquariumFishInfo.Count, ai.nAquariumSize);
		this.imageGoldMax.Hide(true);
		this.textGoldMax.Hide(true);
		this.UpdateGoldMaxAndSetCollection();
	}

	/// <summary>
	/// Decides the purchase button state in priority order: the player's aquarium cap, then the
	/// per-item purchase limit, then the level, then cash price, then gold price.
	/// </summary>
	private void InitBuy(_FISHING_ITEM_MAST im)
	{
		if (GameGlobal.BuddyModeCheck())
		{
			return;
		}
		this.itemType = AquariumItem.ItemType.Buy;
		// Once the player owns m_nMaxAquariumCount aquariums, every item shows Cannot Purchase,
		// whatever its other conditions.
		if (GameGlobal.me.m_userInfo.listAquarium.Count < GameGlobal.me.m_nMaxAquariumCount)
		{
			if (GameGlobal.me.GetAquariumCount(im.llItemId) >= im.nMaxCanBuyCount)
			{
				this.buttonBuy.Hide(true);
				this.buttonDisabled.Hide(false);
				this.buttonDisabled.spriteText.Text = "Purchase\nComplete";
			}
			else if (GameGlobal.me.m_userInfo.nLevel < im.nLevel)
			{
				this.buttonBuy.Hide(true);
				this.buttonDisabled.Hide(false);
				this.buttonDisabled.spriteText.Text = "Insufficient\nLevel";
			}
			else if (im.llSaleCashMoney > 0L)
			{
				this.buttonBuy.Hide(false);
				this.buttonDisabled.Hide(true);
				this.imageGoldBuy.Hide(true);
				this.imageCashBuy.Hide(false);
				this.buttonBuy.spriteText.Text = string.Format("[#509cccff]{0:N0}", im.llSaleCashMoney);
				// The text is set first so its width can be measured. The currency icon moves left
				// by half the text width, and the text moves right by half the icon width. For
				// example, a 60-wide text and a 20-wide icon give an icon at x -30 and text at x
				// 10.
				this.imageCashBuy.transform.localPosition = new Vector3(-(this.buttonBuy.spriteText.BottomRight.x - this.buttonBuy.spriteText.TopLeft.x) / 2f, this.imageCashBuy.transform.localPosition.y, this.imageCashBuy.transform.localPosition.z);
				this.buttonBuy.spriteText.transform.localPosition = new Vector3((float)this.imageCashBuy.width / 2f, this.buttonBuy.spriteText.transform.localPosition.y, this.buttonBuy.spriteText.transform.localPosition.z);
			}
			else if (im.llSaleGameMoney > 0L)
			{
				this.buttonBuy.Hide(false);
				this.buttonDisabled.Hide(true);
				this.imageGoldBuy.Hide(false);
				this.imageCashBuy.Hide(true);
				this.buttonBuy.spriteText.Text = string.Format("[#d1b44cff]{0:N0}", im.llSaleGameMoney);
				this.imageGoldBuy.transform.localPosition = new Vector3(-(this.buttonBuy.spriteText.BottomRight.x - this.buttonBuy.spriteText.TopLeft.x) / 2f, this.imageGoldBuy.transform.localPosition.y, this.imageGoldBuy.transform.localPosition.z);
				this.buttonBuy.spriteText.transform.localPosition = new Vector3((float)this.imageGoldBuy.width / 2f, this.buttonBuy.spriteText.transform.localPosition.y, this.buttonBuy.spriteText.transform.localPosition.z);
			}
			else
			{
				this.buttonBuy.Hide(true);
				this.buttonDisabled.Hide(false);
				this.buttonDisabled.spriteText.Text = "Cannot\nPurchase";
			}
		}
		else
		{
			this.buttonBuy.Hide(true);
			this.buttonDisabled.Hide(false);
			this.buttonDisabled.spriteText.Text = "Cannot\nPurchase";
		}
		this.buttonSell.Hide(true);
		// isRequiredFish is not recomputed here. It keeps its value from the last InitSelect, or
		// false if InitSelect never ran.
		this.buttonSetOn.Hide(!this.isRequiredFish);
		this.buttonSet.Hide(this.isRequiredFish);
		this.buttonMore.Hide(true);
		this.buttonPreview.Hide(false);
		this.buttonView.Hide(true);
		this.imageBg.Hide(false);
		this.imageIcon.Hide(false);
		CUtility.SetIconItemTexture(this.imageIcon, im.str2dImgName);
		this.imageWide.Hide(im.nAquariumWide == 0);
		if (im.nAquariumWide > 0)
		{
			this.imageWide.PlayAnim(im.nAquariumWide - 1);
		}
		this.imageDelegate.Hide(true);
		this.textName.Hide(false);
		this.textName.Text = im.strItemName;
		this.imageSlot.Hide(false);
		this.textSlot.Hide(false);
		// Shows the default slot count, with the maximum placed right after it.
		this.textSlot.Text = im.nAquariumDefaultSlotCnt.ToString();
		this.textSlotMax.Hide(false);
		this.textSlotMax.Text = string.Format("(Max {0:D})", im.nAquariumMaxSlotCnt);
		// The max label starts 10 units past the right edge of the slot text. For example, slot
		// text at x 5 with width 12 puts the max label at x 27.
		this.textSlotMax.transform.localPosition = new Vector3(this.textSlot.transform.localPosition.x + (this.textSlot.BottomRight.x - this.textSlot.TopLeft.x) + 10f, this.textSlotMax.transform.localPosition.y, this.textSlotMax.transform.localPosition.z);
		this.textFish.Hide(true);
		this.imageGoldMax.Hide(false);
		this.textGoldMax.Hide(false);
		// The gold figure in Buy mode comes from the catalog item's nSpecialValue.
		this.textGoldMax.Text = im.nSpecialValue.ToString();
		// Buy cells show no production gauge, and Update skips the Buy type.
		this.HideGoldMaxAndSetCollection();
	}

	private void InitSell(_FISHING_AquariumInfo ai, _FISHING_ITEM_MAST im)
	{
		if (GameGlobal.BuddyModeCheck())
		{
			return;
		}
		this.itemType = AquariumItem.ItemType.Sell;
		this.buttonBuy.Hide(true);
		this.buttonDisabled.Hide(true);
		// The Sell button appears only when the catalog item allows a refund (bRefund).
		this.buttonSell.Hide(!im.bRefund);
		this.buttonSell.spriteText.Text = "Sell";
		this.buttonSetOn.Hide(true);
		this.buttonSet.Hide(false);
		this.buttonMore.Hide(false);
		this.buttonPreview.Hide(true);
		this.buttonView.Hide(true);
		this.imageBg.Hide(false);
		this.imageIcon.Hide(false);
		CUtility.SetIconItemTexture(this.imageIcon, im.str2dImgName);
		this.imageWide.Hide(im.nAquariumWide == 0);
		if (im.nAquariumWide > 0)
		{
			this.imageWide.PlayAnim(im.nAquariumWide - 1);
		}
		this.imageDelegate.Hide(this.aquariumIdOrSeq != GameGlobal.me.m_userInfo.llProfileAquariumItemSeq);
		this.textName.Hide(false);
		this.textName.Text = GameGlobal.me.GetAquariumNickName(ai.llItemSeq);
		this.imageSlot.Hide(true);
		this.textSlot.Hide(true);
		this.textSlotMax.Hide(true);
		this.textFish.Hide(false);
		this.textFish.Text = string.Format("[#70fdffff]{0:D}[#2fdaebff]/{1:D}", ai.lstAquariumFishInfo.Count, ai.nAquariumSize);
		this.imageGoldMax.Hide(true);
		this.textGoldMax.Hide(true);
		this.UpdateGoldMaxAndSetCollection();
	}

	/// <summary>
	/// Catalog-id entry point. A non-positive id hides the whole cell and leaves itemType
	/// unchanged. An unknown id gives an empty cell with its background, unlike InitBuy(long),
	/// which hides that too.
	/// </summary>
	public void Init(long aquariumId)
	{
		if (aquariumId <= 0L)
		{
			this.Hide(true);
			return;
		}
		_FISHING_ITEM_MAST aquariumItemInfo = ItemData.Get(aquariumId);
		if (aquariumItemInfo == null)
		{
			this.aquariumIdOrSeq = 0L;
			this.InitEmpty();
			return;
		}
		this.aquariumIdOrSeq = aquariumId;
		this.InitBuy(aquariumItemInfo);
	}

	/// <summary>
	/// True only when some set-collection master entry for this aquarium's catalog item lists
	/// targetFishType. Debug mode, no connection, buddy mode, a zero id or a non-positive fish type
	/// all give false.
	/// </summary>
	private bool IsRequiredFish()
	{
		if (Global.Debugging)
		{
			return false;
		}
		if (!NetFish.instance.IsConnected())
		{
			return false;
		}
		if (GameGlobal.BuddyModeCheck())
		{
			return false;
		}
		if (this.aquariumIdOrSeq <= 0L || this.targetFishType <= 0)
		{
			return false;
		}
		_FISHING_AquariumInfo aquariumInfoBySeq = GameGlobal.me.GetAquariumInfoBySeq(this.aquariumIdOrSeq);
		if (aquariumInfoBySeq == null)
		{
			return false;
		}
		// Linear scan over the set-collection master list that returns on the first match. An
		// empty list returns false.
		using (List<_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO>.Enumerator enumerator = AquariumSetData.GetMastData().GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO info = enumerator.Current;
				if (info.llAquariumItemId == aquariumInfoBySeq.llAquariumItemId && info.vecFishType.Contains(this.targetFishType))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Chooses one of four gauge looks from two manager checks: gold storage full, and set
	/// collection completed.
	/// </summary>
	private void UpdateGoldMaxAndSetCollection()
	{
		if (this.itemType == AquariumItem.ItemType.Empty || this.itemType == AquariumItem.ItemType.Buy || this.itemType == AquariumItem.ItemType.ViewBuddy)
		{
			return;
		}
		if (this.aquariumIdOrSeq == 0L)
		{
			return;
		}
		// flag is gold full and flag2 is set collection completed. These two checks decide which
		// of the four branches below runs.
		bool flag = AquariumManager.GetInstance().CheckAquariumGoldFull(this.aquariumIdOrSeq);
		bool flag2 = AquariumManager.GetInstance().CheckAquariumSetCollectionCompleted(this.aquariumIdOrSeq);
		// When gold is full, the gauge is drawn at full original width whether or not the set is
		// complete, and only the badge animation differs.
		if (flag && flag2)
		{
			this.imageFull.Hide(false);
			this.imageFull.PlayAnim("All");
			this.textProgress.Hide(true);
			this.imageGauge.Hide(false);
			this.imageGauge.SetSize((float)this.imageGauge.m_originalWidth, (float)this.imageGauge.m_originalHeight);
			this.imageGaugeBg.Hide(false);
		}
		else if (flag && !flag2)
		{
			this.imageFull.Hide(false);
			this.imageFull.PlayAnim("GoldFull");
			this.textProgress.Hide(true);
			this.imageGauge.Hide(false);
			this.imageGauge.SetSize((float)this.imageGauge.m_originalWidth, (float)this.imageGauge.m_originalHeight);
			this.imageGaugeBg.Hide(false);
		}
		else if (!flag && flag2)
		{
			this.imageFull.Hide(false);
			this.imageFull.PlayAnim("SetCollectionCompleted");
			this.textProgress.Hide(true);
			float aquariumProductionProgress = AquariumManager.GetInstance().GetAquariumProductionProgress(this.aquariumIdOrSeq);
			this.imageGauge.Hide(false);
			this.imageGauge.SetSize(aquariumProductionProgress * (float)this.imageGauge.m_originalWidth, (float)this.imageGauge.m_originalHeight);
			this.imageGaugeBg.Hide(false);
		}
		else
		{
			this.imageFull.Hide(true);
			float aquariumProductionProgress2 = AquariumManager.GetInstance().GetAquariumProductionProgress(this.aquariumIdOrSeq);
			this.textProgress.Hide(false);
			// Progress is taken as a 0 to 1 fraction and shown as a rounded percentage. For
			// example, 0.456 shows 46%.
			this.textProgress.Text = string.Format("{0:F0}%", aquariumProductionProgress2 * 100f);
			this.imageGauge.Hide(false);
			this.imageGauge.SetSize(aquariumProductionProgress2 * (float)this.imageGauge.m_originalWidth, (float)this.imageGauge.m_originalHeight);
			this.imageGaugeBg.Hide(false);
		}
		// Reached only after a refresh completes. The early returns above leave the stamp
		// unchanged.
		this.lastUpdate = DateTime.Now;
	}

	/// <summary>
	/// Hides the badge, percentage and gauge for modes that have no production to show.
	/// </summary>
	private void HideGoldMaxAndSetCollection()
	{
		this.imageFull.Hide(true);
		this.textProgress.Hide(true);
		this.imageGauge.Hide(true);
		this.imageGaugeBg.Hide(true);
	}

	/// <summary>
	/// Does nothing in debug mode or while offline. View types load the tank. Select moves the
	/// pending fish into this tank unless the tank is full. Buy, Sell and Empty do nothing.
	/// </summary>
	public void OnButtonView()
	{
		if (Global.Debugging)
		{
			return;
		}
		if (!NetFish.instance.IsConnected())
		{
			return;
		}
		if (this.itemType == AquariumItem.ItemType.View || this.itemType == AquariumItem.ItemType.ViewBuddy)
		{
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			base.StartCoroutine(this.LoadAquariumCoroutine());
		}
		else if (this.itemType == AquariumItem.ItemType.Select)
		{
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			if (KeepnetScene.IsExist())
			{
				// A full tank gets a modal message instead of the move request.
				if (GameGlobal.me.IsAquariumFull(this.aquariumIdOrSeq))
				{
					PopupAquariumOK.GetInstance().ShowModal(KeepnetScene.GetInstance().transform, this.popupOffsetForKeepnet, null, KeepnetScene.GetInstance().m_cameraUI, KeepnetScene.GetInstance().m_UI, "You cannot move fish \nto this aquarium because it is full.");
				}
				else
				{
					KeepnetScene.GetInstance().OnSelectAquariumToMoveFish(this.aquariumIdOrSeq);
				}
			}
			else if (AquariumScene.IsExist())
			{
				// Clicking the tank already on display is ignored here, which matches InitSelect
				// hiding its button.
				if (this.aquariumIdOrSeq != AquariumScene.Instance.currentAquariumSeq)
				{
					if (GameGlobal.me.IsAquariumFull(this.aquariumIdOrSeq))
					{
						PopupAquariumOK.GetInstance().ShowModal(AquariumScene.Instance.transform, AquariumScene.Instance.popupDefaultLocalZOffset - 50f, AquariumScene.Instance, AquariumScene.Instance.cameraUI, AquariumScene.Instance.ui, "You cannot move fish \nto this aquarium because it is full.");
					}
					else
					{
						AquariumScene.Instance.OnSelectAquariumToMoveFish(this.aquariumIdOrSeq);
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows the loading popup, waits one frame so it can be drawn, then loads the tank and hides
	/// the popup. Each step checks the scene again because it may have been destroyed between
	/// frames.
	/// </summary>
	private IEnumerator LoadAquariumCoroutine()
	{
		if (AquariumScene.IsExist())
		{
			AquariumScene.Instance.ShowPopupLoading(true);
		}
		yield return null;
		if (AquariumScene.IsExist())
		{
			AquariumScene.Instance.LoadBackground(this.aquariumIdOrSeq);
		}
		if (AquariumScene.IsExist())
		{
			AquariumScene.Instance.ShowPopupLoading(false);
		}
		yield break;
	}

	/// <summary>
	/// Sell and Buy open the same trade popup. The final argument is false for selling and true for
	/// buying. Both do nothing outside the aquarium scene.
	/// </summary>
	public void OnButtonSell()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		if (AquariumScene.IsExist())
		{
			PopupAquariumTrade.GetInstance().ShowModal(AquariumScene.Instance.transform, AquariumScene.Instance.popupDefaultLocalZOffset, AquariumScene.Instance, AquariumScene.Instance.cameraUI, AquariumScene.Instance.ui, this.aquariumIdOrSeq, false);
		}
	}

	public void OnButtonBuy()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		if (AquariumScene.IsExist())
		{
			PopupAquariumTrade.GetInstance().ShowModal(AquariumScene.Instance.transform, AquariumScene.Instance.popupDefaultLocalZOffset, AquariumScene.Instance, AquariumScene.Instance.cameraUI, AquariumScene.Instance.ui, this.aquariumIdOrSeq, true);
		}
	}

	/// <summary>
	/// Opens the more-options popup over whichever scene exists. The keepnet scene is checked first
	/// and uses its own z offset.
	/// </summary>
	public void OnButtonMore()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		if (KeepnetScene.IsExist())
		{
			PopupAquariumMore.GetInstance().ShowModal(KeepnetScene.GetInstance().transform, this.popupOffsetForKeepnet, null, KeepnetScene.GetInstance().m_cameraUI, KeepnetScene.GetInstance().m_UI, this.aquariumIdOrSeq);
		}
		else if (AquariumScene.IsExist())
		{
			PopupAquariumMore.GetInstance().ShowModal(AquariumScene.Instance.transform, AquariumScene.Instance.popupDefaultLocalZOffset, null, AquariumScene.Instance.cameraUI, AquariumScene.Instance.ui, this.aquariumIdOrSeq);
		}
	}

	/// <summary>
	/// Same loading sequence as the View coroutine, but it loads a preview of a catalog item
	/// instead of an owned tank.
	/// </summary>
	public void OnButtonPreview()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		base.StartCoroutine(this.LoadAquariumPreviewCoroutine());
	}

	private IEnumerator LoadAquariumPreviewCoroutine()
	{
		if (AquariumScene.IsExist())
		{
			AquariumScene.Instance.ShowPopupLoading(true);
		}
		yield return null;
		if (AquariumScene.IsExist())
		{
			AquariumScene.Instance.LoadBackgroundPreview(this.aquariumIdOrSeq);
		}
		if (AquariumScene.IsExist())
		{
			AquariumScene.Instance.ShowPopupLoading(false);
		}
		yield break;
	}

	/// <summary>
	/// In the keepnet scene the popup always targets the owned aquarium record. The popup is shown
	/// before its target is set.
	/// </summary>
	public void OnButtonSet()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		if (KeepnetScene.IsExist())
		{
			_FISHING_AquariumInfo aquariumInfoBySeq = GameGlobal.me.GetAquariumInfoBySeq(this.aquariumIdOrSeq);
			if (aquariumInfoBySeq != null)
			{
				PopupAquariumFishSetMini.GetInstance().ShowModal(KeepnetScene.GetInstance().transform, this.popupOffsetForKeepnet, null, KeepnetScene.GetInstance().m_cameraUI, KeepnetScene.GetInstance().m_UI);
				PopupAquariumFishSetMini.GetInstance().SetTargetAquarium(aquariumInfoBySeq, this.targetFishType);
			}
		}
		else if (AquariumScene.IsExist())
		{
			switch (this.itemType)
			{
				case AquariumItem.ItemType.View:
				case AquariumItem.ItemType.Select:
				case AquariumItem.ItemType.Sell:
				{
					_FISHING_AquariumInfo aquariumInfoBySeq2 = GameGlobal.me.GetAquariumInfoBySeq(this.aquariumIdOrSeq);
					if (aquariumInfoBySeq2 != null)
					{
						PopupAquariumFishSetMini.GetInstance().ShowModal(AquariumScene.Instance.transform, AquariumScene.Instance.popupDefaultLocalZOffset, null, AquariumScene.Instance.cameraUI, AquariumScene.Instance.ui);
						PopupAquariumFishSetMini.GetInstance().SetTargetAquarium(aquariumInfoBySeq2, this.targetFishType);
					}
					break;
				}
				// In Buy mode aquariumIdOrSeq is a catalog id, so the id overload is used instead
				// of a record lookup. ViewBuddy and Empty cells open nothing.
				case AquariumItem.ItemType.Buy:
					PopupAquariumFishSetMini.GetInstance().ShowModal(AquariumScene.Instance.transform, AquariumScene.Instance.popupDefaultLocalZOffset, null, AquariumScene.Instance.cameraUI, AquariumScene.Instance.ui);
					PopupAquariumFishSetMini.GetInstance().SetTargetAquarium(this.aquariumIdOrSeq);
					break;
			}
		}
	}
}

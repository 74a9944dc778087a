/*
 * Shows a single modal detail popup for one of the player's aquariums, created on first use by
 * GetInstance and removed by DelInstance. ShowModal stores the aquarium sequence and fills the
 * name, fish count, gold capacity, favorite marker and slot-extend button from GameGlobal.me and
 * ItemData. Start registers the popup with NetFish so the OnNet overrides get server replies, and
 * OnDestroy unregisters it. The slot-extend flow opens PopupAquariumSlotExtend with this popup as
 * its input receiver, so OnInputEx handles that dialog's OK and Close. On OK it sends the request,
 * and OnNetAddAquariumSlot later refreshes the text and money. Name edits are sent from
 * OnCommitName and applied from OnNetAquariumChangeName.
 */
using UnityEngine;

public class PopupAquariumMore : PopupAquariumBase
{
	//--------------------------------------------------------------
	public UITextField textFieldName;
	public UIButtonScaleEx buttonChange;
	public PackedSprite imageFish;
	public SpriteText textFish;
	public PackedSprite imageGoldMax;
	public SpriteText textGoldMax;
	
	public UIButtonScaleEx buttonSlotExtend;
	
	public UIButtonScaleEx buttonSetDelegate;
	public PackedSprite imageDelegateOn;
	public PackedSprite imageDelegateOff;
	public SpriteText textDelegate;

	//--------------------------------------------------------------
	[HideInInspector] public long		aquariumSeq;
	/// <summary>
	/// Last confirmed name. OnCommitName restores it when the field is emptied and compares against
	/// it so that an unchanged name is not sent.
	/// </summary>
	[HideInInspector] public string		aquariumNickName = string.Empty;

	
	//--------------------------------------------------------------
	// static member
	protected static PopupAquariumMore m_instance = null;
	/// <summary>
	/// Loads the prefab on the first call. Later calls return the same object until DelInstance
	/// destroys it and clears the reference, which also makes IsExist return false.
	/// </summary>
	public static PopupAquariumMore GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupAquariumMore>("Prefab/Popup/Popup Aquarium More");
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
	
	//--------------------------------------------------------------
	public override void Awake() 
	{
		base.Awake();
	}
	
	public override void Start()
	{
		base.Start();
		
		// Paired with HandlerRemove in OnDestroy, which runs before base teardown.
		NetFish.instance.HandlerAdd(this);
	}
	
	public override void OnDestroy()
	{
		NetFish.instance.HandlerRemove(this);
		
		base.OnDestroy();
	}

	//--------------------------------------------------------------
	public void ShowModal(Transform parent, float localZOffset, UIInputEx recv, Camera cam, UIGroup ui, long _aquariumSeq)
	{
		base.ShowModal(ui, cam);
		transform.parent = parent;
		// The z offset is applied only when a parent is set, so it is relative to the parent's
		// space.
		if (transform.parent != null)
		{
			CUtility.SetLocalZPosition(gameObject, localZOffset);
		}
		// The curtain sits 10 units behind the popup in z and is parented to it, so it goes with
		// the popup as a child.
		Curtain curtain = Curtain.Create(cam, transform.position.z + 10.0f);
		curtain.transform.parent = transform;
		
		aquariumSeq			= _aquariumSeq;
		
		// menu
		buttonChange.spriteText.Text = "Change";
		buttonSlotExtend.spriteText.Text = "More Slots";
		
		buttonSetDelegate.spriteText.Text = "Favorite";
		
		// Matches the 30-character limit that OnCommitName enforces by truncating.
		textFieldName.maxLength = 30;
		
		_FISHING_AquariumInfo info = GameGlobal.me.GetAquariumInfoBySeq(aquariumSeq);
		// Stats are shown only when both the aquarium record and its item master exist. Otherwise
		// HideAll leaves the name field and change button visible.
		if (info != null)
		{
			_FISHING_ITEM_MAST item = ItemData.Get(info.llAquariumItemId);
			if (item != null)
			{
				aquariumNickName = GameGlobal.me.GetAquariumNickName(aquariumSeq);
				textFieldName.Text = aquariumNickName;
				// With 3 fish in a 5-slot aquarium this renders as 3 / 5, with a separate color
				// tag on each part.
				textFish.Text = string.Format("[#0f6ca9ff]{0:D} [#37646eff]/ {1:D}", info.lstAquariumFishInfo.Count, info.nAquariumSize);
				textGoldMax.Text = string.Format("[#965d09ff]{0:N0}", info.llProduceMax);
				
				UpdateDelegateState();
				
				// The button hides once the size reaches the item's max slot count, e.g. size 8
				// with max 8.
				buttonSlotExtend.Hide(info.nAquariumSize >= item.nAquariumMaxSlotCnt);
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

	private void HideAll()
	{
		buttonSlotExtend.Hide(true);
		buttonSetDelegate.Hide(true);
		
		imageFish.Hide(true);
		textFish.Hide(true);
		
		imageGoldMax.Hide(true);
		textGoldMax.Hide(true);
	}

	//--------------------------------------------------------------

	public void OnButtonClose()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		DelInstance();
	}

	public void OnButtonSetDelegate()
	{
		// Nothing happens in debug mode, while disconnected, or while a buddy's data is being
		// viewed.
		if (Global.Debugging == false && NetFish.instance.IsConnected())
		{
			if (GameGlobal.BuddyModeCheck())
			{
				return;
			}
			
			// A request is sent only when this aquarium is not already the favorite. The marker
			// switches only after the server accepts, in OnNetSetAquariumProfileAquarium.
			if (imageDelegateOn.IsHidden())
			{
				SoundManager.GetInstance().Play("fish_button", false, false, false);
				NetFish.instance.Send_SetAquariumProfileAquarium(aquariumSeq);
			}
		}
	}
	
	public void SetDelegateState(bool on)
	{
		// The two images are exclusive: on shows imageDelegateOn and hides imageDelegateOff, and
		// off does the reverse.
		imageDelegateOff.Hide(on);
		imageDelegateOn.Hide(!on);
	}
	
	private void UpdateDelegateState()
	{
		// In buddy mode the check is against the buddy's profile aquarium; otherwise it is against
		// the player's own.
		if (GameGlobal.BuddyModeCheck())
		{
			SetDelegateState(aquariumSeq == GameGlobal.buddy.m_userInfo.llProfileAquariumItemSeq);
		}
		else
		{
			SetDelegateState(aquariumSeq == GameGlobal.me.m_userInfo.llProfileAquariumItemSeq);
		}
	}
	
	private void UpdateText()
	{
		// Refreshes the counts, the capacity and the slot-extend button after a slot purchase. The
		// name and favorite marker are left as they are.
		_FISHING_AquariumInfo info = GameGlobal.me.GetAquariumInfoBySeq(aquariumSeq);
		if (info != null)
		{
			textFish.Text = string.Format("[#0f6ca9ff]{0:D} [#37646eff]/ {1:D}", info.lstAquariumFishInfo.Count, info.nAquariumSize);
			textGoldMax.Text = string.Format("[#965d09ff]{0:N0}", info.llProduceMax);
			
			_FISHING_ITEM_MAST item = ItemData.Get(info.llAquariumItemId);
			if (item != null)
			{
				buttonSlotExtend.Hide(info.nAquariumSize >= item.nAquariumMaxSlotCnt);
			}
		}
	}

	public override bool OnNetSetAquariumProfileAquarium(CYLERIX_FISHING_SetAquariumProfileAquariumToC msg)
	{
		// A nonzero result, buddy mode, or a reply for another aquarium leaves the marker
		// unchanged. The method returns true in every case.
		if (msg.nResult == 0 && !GameGlobal.BuddyModeCheck() && aquariumSeq == msg.llAquariumItemSeq)
		{
			SetDelegateState(true);
		}
		return true;
	}

	//--------------------------------------------------------------
	public override bool OnNetAddAquariumSlot(CYLERIX_FISHING_AddAquariumSlotToC msg)
	{
		// Clears the loading indicator that was turned on when the request was sent from
		// OnInputEx_PopupAquariumSlotExtend.
		ShowPopupLoading(false);
		
		if (msg.nResult == 0)
		{
			if (msg.llAquariumSeq == aquariumSeq)
			{
				UpdateText();
			}
			
			// The money pack is refreshed on success even when the reply names a different
			// aquarium.
			if (PackMoney.IsExist())
			{
				PackMoney.instance.SetMoney(GameGlobal.me);
			}
			
			_FISHING_AquariumInfo info = GameGlobal.me.GetAquariumInfoBySeq(msg.llAquariumSeq);
			if (info != null)
			{
				_FISHING_ITEM_MAST item = ItemData.Get(info.llAquariumItemId);
				if (item != null)
				{
					ShowPopupAquariumOK(string.Format("Slot expansion in {0} complete.", GameGlobal.me.GetAquariumNickName(info.llItemSeq)));
				}
			}
		}
		else if (msg.nResult == 100)
		{
			ShowPopupError("You cannot sell the Lv. 1 Aquarium.");
		}
		else if (msg.nResult == 101)
		{
			ShowPopupError("Not enough money.");
		}
		else if (msg.nResult == 102)
		{
			ShowPopupError("Unable to add more slots.");
		}
		return true;
	}

	//--------------------------------------------------------------
	public void OnButtonSlotExtend()
	{
		if (Global.Debugging == false && NetFish.instance.IsConnected())
		{
			_FISHING_AquariumInfo info = GameGlobal.me.GetAquariumInfoBySeq(aquariumSeq);
			if (info == null)
				return;
			
			// Each guard returns without feedback: no record, no next upgrade capacity, no item
			// master, or already at max slots.
			if (info.llProduceNextUpgradeMax == 0)
				return;
			
			_FISHING_ITEM_MAST item = ItemData.Get(info.llAquariumItemId);
			if (item == null)
				return;
			
			if (info.nAquariumSize == item.nAquariumMaxSlotCnt)
				return;
			
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			// This popup is passed as the receiver, so the dialog's buttons come back through
			// OnInputEx. For example, llProduceNextUpgradeMax 15000 and llProduceMax 10000 show an
			// increase of 5,000.
			PopupAquariumSlotExtend.GetInstance().ShowModal(
				transform, -50.0f, this, GetCamera(), null
				, string.Format("Expand {0} by  {1:D} slot(s)?", GameGlobal.me.GetAquariumNickName(aquariumSeq), item.nAddSlot)
				, string.Format("The max amount of gold your aquarium\ncan hold will be increased by {0:N0}.", (info.llProduceNextUpgradeMax - info.llProduceMax))
				, info.llAddSlotPrcGameMoney, info.llAddSlotPrcCashMoney, aquariumSeq);
		}
	}

	//--------------------------------------------------------------
	public override void OnInputEx(GameObject go)
	{
		// Dialog objects are recognized by their name prefix. The end of the name then selects OK
		// or Close below.
		if (go.name.StartsWith("PASE "))
		{
			OnInputEx_PopupAquariumSlotExtend(go);
		}
	}
	
	public void OnInputEx_PopupAquariumSlotExtend(GameObject go)
	{
		if (go.name.EndsWith("OK"))
		{
			if (Global.Debugging == false && NetFish.instance.IsConnected())
			{
				// The sequence is read back from the dialog's itemSeq, not taken from aquariumSeq.
				long seq = PopupAquariumSlotExtend.GetInstance().itemSeq;		
				_FISHING_AquariumInfo info = GameGlobal.me.GetAquariumInfoBySeq(seq);
				if (info != null)
				{
					// The cash price is checked first: if it is positive and more than the cash
					// held, the cash popup opens. Otherwise a positive game-money price above the
					// gold held opens the gold popup. For example, a price of 500 gold with 300
					// held opens the gold popup and sends nothing.
					if (info.llAddSlotPrcCashMoney > 0 && info.llAddSlotPrcCashMoney > GameGlobal.me.MoneyGetCash())
					{
						SceneUtility.ShowPopupCash();
					}
					else if (info.llAddSlotPrcGameMoney > 0 && info.llAddSlotPrcGameMoney > GameGlobal.me.MoneyGetGame())
					{
						SceneUtility.ShowPopupGold();
					}
					else
					{
						// The dialog is closed and a loading indicator is shown until
						// OnNetAddAquariumSlot clears it.
						NetFish.instance.Send_AddAquariumSlot(seq);
						PopupAquariumSlotExtend.DelInstance();
						ShowPopupLoading(true);
					}
				}
			}
			// The click sound plays even when no request was sent.
			SoundManager.GetInstance().Play("fish_button", false, false, false);
		}
		else if (go.name.EndsWith("Close"))
		{
			PopupAquariumSlotExtend.DelInstance();
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		}
	}

	public void OnCommitName()
	{
		// An empty field reverts to the last confirmed name without sending a request.
		if (textFieldName.Text.Length == 0)
		{
			textFieldName.Text = aquariumNickName;
		}
		else
		{
			// Names longer than 30 characters are cut to their first 30 before sending.
			if (textFieldName.Text.Length > 30)
			{
				string nickname = textFieldName.Text.Substring(0, 30);
				textFieldName.Text = nickname;
			}
			// Only a changed name is sent. aquariumNickName itself is updated only from the server
			// reply.
			if (textFieldName.Text != aquariumNickName)
			{
				NetFish.instance.Send_AquariumChangeName(aquariumSeq, textFieldName.Text);
			}
		}
	}
	
	public void OnButtonChange()
	{
		// Puts input focus on the name field so the player can edit it.
		UIManager.instance.FocusObject = textFieldName;
	}

	public override bool OnNetAquariumChangeName(CYLERIX_FISHING_AquariumChangeNameToC msg)
	{
		// Both branches take the name from the reply, so for this aquarium the field shows the
		// server's value whatever the result.
		if (msg.nResult == 0)
		{
			// 변경
			if (aquariumSeq == msg.llItemSeq)
			{
				aquariumNickName = msg.strName;
				textFieldName.Text = aquariumNickName;
			}
		}
		else
		{
			// 원래이름
			if (aquariumSeq == msg.llItemSeq)
			{
				aquariumNickName = msg.strName;
				textFieldName.Text = aquariumNickName;
			}
		}
		return true;
	}
}

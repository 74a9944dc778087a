/// <summary>
/// AquariumList.
/// - Page-based system for Aquarium
/// </summary>
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drives one paged aquarium panel with three scroll lists: one list shared by View and Select, and
/// separate Buy and Sell lists that slide vertically in and out with iTween. Pages are container
/// prefabs holding AquariumItemCountPerPage slots each. Show, ShowSelect and the button handlers
/// switch currentMode. That mode decides which list the Prev/Next buttons, UpdatePrevNext and
/// Refresh act on, and which top-menu title and buttons are visible.
/// </summary>
public class AquariumList : MonoBehaviourEx
{
	public enum Mode
	{
		None = 0,
		View, // View My Aquarium
		Buy, // Buy Aquarium Background
		Sell, // Sell Aquarium
		Select, // Select Aquarium to Put the Fish
	}

	/// <summary>
	/// Slots per page container; every page count and every page/slot split below divides or takes
	/// the remainder by this value, so it must match the number of slots in
	/// aquariumListItemContainerPrefab.
	/// </summary>
	private const int AquariumItemCountPerPage = 5;
	/// <summary>
	/// Starts as None until Show or ShowSelect sets it; UpdatePrevNext, OnButtonPrev/Next and
	/// Refresh do nothing while it is None.
	/// </summary>
	private Mode currentMode;
	public Mode CurrentMode
	{
		get { return currentMode; }
	}

	public bool IsShow
	{
		get { return gameObject.active; }
	}

	public enum SortType
	{
		Default = 0, // 구매 순서
		Name, // 이름순
	}

	private SortType sortType;
	public AquariumScrollList aquariumScrollList;
	public AquariumScrollList aquariumScrollListBuy;
	public AquariumScrollList aquariumScrollListSell;
	public GameObject aquariumListItemContainerPrefab;
	public SimpleSprite imageListBG;
	public SimpleSprite imageListBuyBG;
	public SimpleSprite imageListSellBG;
	public UIButtonScaleEx buttonBuy;
	public UIButtonScaleEx buttonSell;
	public UIButtonScaleEx buttonPrev; // 이전
	public UIButtonScaleEx buttonNext; // 다음
	public UIButtonScaleEx buttonClose; // 닫기버튼
	public UIButtonScaleEx buttonSort; // 정렬방법 바꾸기버튼
	public PackedSprite imageWarning;
	public SpriteText textWarning;
	/// <summary>
	/// Both positions are captured from the Buy list in Start but are also applied to the Sell
	/// list, so the two lists are expected to share the same local resting position.
	/// </summary>
	private Vector3 positionToShow;
	private Vector3 positionToHide;
	/// <summary>
	/// Overwritten in Start from the Buy background height; 3000 is used only if
	/// aquariumScrollListBuy is null, and then positionToHide is never computed.
	/// </summary>
	private float offsetToHide = 3000.0f;
	private float showTime = 0.3f;
	private string easeType = "easeInOutQuad";

	/// <summary>
	/// Set only by ShowSelect and passed to each slot in RefreshListSelect, so it is meaningful
	/// only while currentMode is Select.
	/// </summary>
	[HideInInspector]
	public int fishType;

	/// <summary>
	/// Lets Show/ShowSelect run Start on demand before Unity does; the later engine call to Start
	/// then returns early instead of registering delegates and adding a second curtain.
	/// </summary>
	private bool m_started = false;

	public override void	Awake()
	{
		base.Awake();
	}

	public override void	Start()
	{
		if (m_started == true)
			return;
		m_started = true;

		base.Start();

		// The viewable width is set to the background sprite width so that each page container
		// fills exactly one visible page.
		if (aquariumScrollList != null)
		{
			aquariumScrollList.viewableArea.x = imageListBG.width;
			aquariumScrollList.SetValueChangedDelegate(OnAquariumScrollListChanged);
		}

		if (aquariumScrollListBuy != null)
		{
			aquariumScrollListBuy.viewableArea.x = imageListBuyBG.width;
			// Example: a Buy background 400 units high gives an offset of 440, so the hidden
			// position sits 440 units below the shown one, fully off the panel.
			offsetToHide = imageListBuyBG.height * 1.1f; // 10% 는 상하 여유 마진
			positionToShow = aquariumScrollListBuy.transform.localPosition;
			positionToHide = aquariumScrollListBuy.transform.localPosition + offsetToHide * Vector3.down;
			aquariumScrollListBuy.SetValueChangedDelegate(OnAquariumScrollListBuyChanged);
		}

		if (aquariumScrollListSell != null)
		{
			aquariumScrollListSell.viewableArea.x = imageListSellBG.width;
			aquariumScrollListSell.SetValueChangedDelegate(OnAquariumScrollListSellChanged);
		}

		buttonBuy.spriteText.Text = "Buy";
		buttonSell.spriteText.Text = "Sell";

		LoadSortType();

		// The curtain is placed one unit further along z than this panel and parented to it, so it
		// is shown and destroyed together with the list.
		if (AquariumScene.IsExist() == true)
		{
			// Add Curtain
			Curtain curtain = Curtain.Create(AquariumScene.Instance.cameraUI, gameObject.transform.position.z + 1.0f);
			curtain.transform.parent = gameObject.transform;
		}

		// Sets texture tiling to sprite size over pixel size, e.g. width 800 over 200 pixels gives
		// a scale of 4 and the texture repeats four times; because sharedMaterial is changed,
		// every renderer sharing that material is affected too.
		imageListBG.renderer.sharedMaterial.mainTextureScale = new Vector2(imageListBG.width / imageListBG.pixelDimensions.x, imageListBG.height / imageListBG.pixelDimensions.y);
		imageListSellBG.renderer.sharedMaterial.mainTextureScale = new Vector2(imageListSellBG.width / imageListSellBG.pixelDimensions.x, imageListSellBG.height / imageListSellBG.pixelDimensions.y);
		imageListBuyBG.renderer.sharedMaterial.mainTextureScale = new Vector2(imageListBuyBG.width / imageListBuyBG.pixelDimensions.x, imageListBuyBG.height / imageListBuyBG.pixelDimensions.y);

		ShowWarning(false);
	}

	private void Update()
	{
	}

	public override void	OnDestroy()
	{
		base.OnDestroy();
	}

	public void Show(bool show)
	{
		Show(show, Mode.View);
	}

	/// <summary>
	/// Activating the hierarchy must happen before the lists are rebuilt, and both the Buy and Sell
	/// lists are rebuilt even in View mode so that SetModeQuick can snap them to positionToHide
	/// without animating.
	/// </summary>
	public void Show(bool show, Mode newMode)
	{
		if (m_started == false)
			Start();

		gameObject.SetActiveRecursively(show);
		if (show == true)
		{
			// 목록을 갱신한다.
			BuildListBuy();
			BuildListSell();
			SetModeQuick(newMode);
		}
		else
		{
			// Hiding only resets the close button and warning; currentMode keeps its old value
			// until the next Show.
			buttonClose.Hide(true);
			ShowWarning(false);
		}
	}

	/// <summary>
	/// Unlike Show, this calls the animated SetMode. If the previous mode was Buy or Sell, that
	/// also starts the hide coroutine for the old list, and the two direct Impl(false) calls start
	/// their own hide tweens on top of it.
	/// </summary>
	public void ShowSelect(bool show, int _fishType)
	{
		if (m_started == false)
			Start();

		gameObject.SetActiveRecursively(show);
		if (show == true)
		{
			fishType = _fishType;
			SetMode(Mode.Select);
			ShowListBuyImpl(false);
			ShowListSellImpl(false);
		}
	}

	/// <summary>
	/// Unlike SetMode, each panel is placed at its final position right away, while the Impl calls
	/// still start tweens toward the same targets. The Impl(true) paths also rebuild and refresh
	/// their list.
	/// </summary>
	public void SetModeQuick(Mode newMode)
	{
		currentMode = newMode;
		switch (currentMode)
		{
			case Mode.View:
				ShowList();
				ShowListBuyImpl(false);
				aquariumScrollListBuy.transform.localPosition = positionToHide;
				ShowListSellImpl(false);
				aquariumScrollListSell.transform.localPosition = positionToHide;
				break;
			case Mode.Buy:
				ShowListSellImpl(false);
				aquariumScrollListSell.transform.localPosition = positionToHide;
				ShowListBuyImpl(true);
				aquariumScrollListBuy.transform.localPosition = positionToShow;
				break;
			case Mode.Sell:
				ShowListBuyImpl(false);
				aquariumScrollListBuy.transform.localPosition = positionToHide;
				ShowListSellImpl(true);
				aquariumScrollListSell.transform.localPosition = positionToShow;
				break;
			case Mode.Select:
				ShowListSelect();
				ShowListBuyImpl(false);
				aquariumScrollListBuy.transform.localPosition = positionToHide;
				ShowListSellImpl(false);
				aquariumScrollListSell.transform.localPosition = positionToHide;
				break;
		}

		if (AquariumScene.IsExist() == true)
		{
			AquariumScene.Instance.SetTopButtonsLayout(currentMode);
		}
	}

	/// <summary>
	/// First animates out the list of the mode being left. Only Buy and Sell have a sliding list,
	/// so leaving View or Select needs no exit step.
	/// </summary>
	public void SetMode(Mode newMode)
	{
		switch (currentMode)
		{
			case Mode.Buy:
				ShowListBuy(false);
				break;
			case Mode.Sell:
				ShowListSell(false);
				break;
		}

		currentMode = newMode;
		switch (currentMode)
		{
			case Mode.View:
				ShowList();
				break;
			case Mode.Buy:
				ShowListBuy(true);
				break;
			case Mode.Sell:
				ShowListSell(true);
				break;
			case Mode.Select:
				ShowListSelect();
				break;
		}

		if (AquariumScene.IsExist() == true)
		{
			AquariumScene.Instance.SetTopButtonsLayout(currentMode);
		}
	}

	/// <summary>
	/// Hiding is skipped when GameGlobal.BuddyModeCheck() is false. The Buy, Sell and Sort buttons
	/// are therefore visible only when viewing one's own aquariums.
	/// </summary>
	private void ShowList()
	{
		BuildList();
		RefreshList();
		buttonBuy.Hide(GameGlobal.BuddyModeCheck());
		buttonSell.Hide(GameGlobal.BuddyModeCheck());
		buttonClose.Hide(true);
		buttonSort.Hide(GameGlobal.BuddyModeCheck());

		// The top menu title and close button are changed only when no KeepnetScene exists; inside
		// that scene the top menu is left as it is.
		if (KeepnetScene.IsExist() == false && PackTopMenu.IsExist() == true)
		{
			PackTopMenu.instance.m_textTitle.Text = "Aquarium List";
			PackTopMenu.instance.m_buttonClose.Hide(false);
		}

		ShowWarning(false);
		UpdatePrevNext();
	}

	private void ShowListSell(bool show)
	{
		StartCoroutine(ShowListSellCoroutine(show));
	}

	/// <summary>
	/// The loading popup opened here is closed only by OnShowListSellCompleted, once the tween has
	/// finished.
	/// </summary>
	private System.Collections.IEnumerator ShowListSellCoroutine(bool show)
	{
		if (AquariumScene.IsExist() == true)
		{
			AquariumScene.Instance.ShowPopupLoading(true);
		}
		// Deliberately starts from the opposite end of the movement (hidden when showing, shown
		// when hiding), so the tween after the one-frame wait always covers the full distance.
		aquariumScrollListSell.transform.localPosition = show == true ? positionToHide : positionToShow;
		// View 페이지의 UIQuad에 붙어있는 Material을 처리하는 과정에 약간의 시간이 필요한 것 같다...
		// 딜레이 없이 나오게 되면, View 페이지의 리스트가 정상적으로 가려지지 않는 문제가 발생한다.
		yield return null;
		ShowListSellImpl(show);
	}

	/// <summary>
	/// Only the show path rebuilds the list and swaps the buttons. The hide path just clears the
	/// warning and moves the list away, leaving the button layout to the mode being entered.
	/// </summary>
	private void ShowListSellImpl(bool show)
	{
		if (show == true)
		{
			BuildListSell();
			RefreshListSell();
			buttonBuy.Hide(true);
			buttonSell.Hide(true);
			buttonSort.Hide(false);
			buttonClose.Hide(false);
			buttonClose.spriteText.Text = "Cancel";

			if (KeepnetScene.IsExist() == false && PackTopMenu.IsExist() == true)
			{
				PackTopMenu.instance.m_textTitle.Text = "Sell Aquarium";
				PackTopMenu.instance.m_buttonClose.Hide(true);
			}
		}

		ShowWarning(false);

		Hashtable args = new Hashtable();
		args["time"] = showTime;
		args["easetype"] = easeType;
		args["position"] = show == true ? positionToShow : positionToHide;
		args["islocal"] = true;
		// iTween invokes this handler by method name on oncompletetarget, so renaming
		// OnShowListSellCompleted breaks the callback without any compile error.
		args["oncomplete"] = "OnShowListSellCompleted";
		args["oncompletetarget"] = gameObject;
		iTween.MoveTo(aquariumScrollListSell.gameObject, args);
	}

	/// <summary>
	/// Runs when the Sell slide ends in either direction; it closes the loading popup opened by the
	/// coroutine and re-evaluates Prev/Next for whatever mode is current by then.
	/// </summary>
	public void OnShowListSellCompleted()
	{
		if (AquariumScene.IsExist() == true)
		{
			AquariumScene.Instance.ShowPopupLoading(false);
		}
		UpdatePrevNext();
	}

	private void ShowListBuy(bool show)
	{
		StartCoroutine(ShowListBuyCoroutine(show));
	}

	private System.Collections.IEnumerator ShowListBuyCoroutine(bool show)
	{
		if (AquariumScene.IsExist() == true)
		{
			AquariumScene.Instance.ShowPopupLoading(true);
		}
		aquariumScrollListBuy.transform.localPosition = show == true ? positionToHide : positionToShow;
		// View 페이지의 UIQuad에 붙어있는 Material을 처리하는 과정에 약간의 시간이 필요한 것 같다...
		// 딜레이 없이 나오게 되면, View 페이지의 리스트가 정상적으로 가려지지 않는 문제가 발생한다.
		yield return null;
		ShowListBuyImpl(show);
	}

	/// <summary>
	/// Same slide pattern as ShowListSellImpl, plus the capacity warning.
	/// </summary>
	private void ShowListBuyImpl(bool show)
	{
		if (show == true)
		{
			BuildListBuy();
			RefreshListBuy();

			// The warning appears once the owned count reaches the maximum, e.g. 10 owned with a
			// maximum of 10, so the player sees they cannot buy more before trying.
			if (GameGlobal.me.m_userInfo.listAquarium.Count >= GameGlobal.me.m_nMaxAquariumCount)
			{
				ShowWarning(true);
			}
			else
			{
				ShowWarning(false);
			}

			buttonBuy.Hide(true);
			buttonSell.Hide(true);
			buttonSort.Hide(true);
			buttonClose.Hide(false);
			buttonClose.spriteText.Text = "Cancel";

			if (KeepnetScene.IsExist() == false && PackTopMenu.IsExist() == true)
			{
				PackTopMenu.instance.m_textTitle.Text = "Buy Aquarium";
				PackTopMenu.instance.m_buttonClose.Hide(true);
			}
		}
		else
		{
			ShowWarning(false);
		}

		Hashtable args = new Hashtable();
		args["time"] = showTime;
		args["easetype"] = easeType;
		args["position"] = show == true ? positionToShow : positionToHide;
		args["islocal"] = true;
		// Also called by name through iTween; see the Sell equivalent.
		args["oncomplete"] = "OnShowListBuyCompleted";
		args["oncompletetarget"] = gameObject;
		iTween.MoveTo(aquariumScrollListBuy.gameObject, args);
	}

	public void OnShowListBuyCompleted()
	{
		if (AquariumScene.IsExist() == true)
		{
			AquariumScene.Instance.ShowPopupLoading(false);
		}
		UpdatePrevNext();
	}

	/// <summary>
	/// Uses the same scroll list as View, so a page the player scrolled to in View is still
	/// selected when Select starts.
	/// </summary>
	private void ShowListSelect()
	{
		BuildList();
		RefreshListSelect();
		buttonBuy.Hide(true);
		buttonSell.Hide(true);
		buttonClose.Hide(false);
		buttonClose.spriteText.Text = "Cancel";
		buttonSort.Hide(false);

		if (KeepnetScene.IsExist() == false && PackTopMenu.IsExist() == true)
		{
			PackTopMenu.instance.m_textTitle.Text = "Select Aquarium";
			PackTopMenu.instance.m_buttonClose.Hide(true);
		}

		ShowWarning(false);
		UpdatePrevNext();
	}

	/// <summary>
	/// The PackMoney display is hidden whenever the warning shows and shown whenever it is hidden,
	/// because they appear to share screen space.
	/// </summary>
	private void ShowWarning(bool show)
	{
		if (show == true)
		{
			imageWarning.Hide(false);
			textWarning.Hide(false);
			textWarning.Text = string.Format("Max. no. of aquariums ({0:D}) exceeded.", GameGlobal.me.m_nMaxAquariumCount);

			// Places the icon to the left of the text: the text's left edge minus its rendered
			// width minus a 10-unit gap. This assumes the text is anchored at its right edge.
			imageWarning.transform.localPosition = new Vector3(
				textWarning.transform.localPosition.x - (textWarning.BottomRight.x - textWarning.TopLeft.x) - 10.0f,
				imageWarning.transform.localPosition.y,
				imageWarning.transform.localPosition.z);
		}
		else
		{
			imageWarning.Hide(true);
			textWarning.Hide(true);
		}

		if (PackMoney.IsExist() == true)
		{
			PackMoney.instance.Show(!show);
		}
	}

	/// <summary>
	/// Makes the number of page containers equal ceil(maximum aquariums / slots per page). It adds
	/// prefab instances at the end or removes pages from the end, so existing pages and their slots
	/// are reused across refreshes.
	/// </summary>
	private void BuildList()
	{
		if (aquariumListItemContainerPrefab == null)
			return;

		GameObject newObject = null;
		AquariumListItemContainer aquariumListItemContainer = null;

		int maxCount = 0;
		if (GameGlobal.BuddyModeCheck())
		{
			maxCount = GameGlobal.buddy.m_nMaxAquariumCount;
		}
		else
		{
			maxCount = GameGlobal.me.m_nMaxAquariumCount;
		}
		int pageCount = 1;
		// A maximum of zero or a negative one still keeps one page, so the scroll list is never
		// empty and CurrentIndex stays valid.
		if (maxCount == 0)
		{
			pageCount = 1;
		}
		else if (maxCount > 0)
		{
			// Integer ceiling division: a maximum of 12 gives (12 + 4) / 5 = 3 pages, and a
			// maximum of 10 gives exactly 2.
			pageCount = (maxCount + AquariumItemCountPerPage - 1) / AquariumItemCountPerPage;
		}
		if (aquariumScrollList.Count < pageCount)
		{
			for (int i = aquariumScrollList.Count; i < pageCount; ++i)
			{
				newObject = (GameObject)GameObject.Instantiate(aquariumListItemContainerPrefab);
				if (newObject != null)
				{
					newObject.name = aquariumListItemContainerPrefab.name;
					aquariumListItemContainer = newObject.GetComponent<AquariumListItemContainer>();
					if (aquariumListItemContainer != null)
					{
						aquariumScrollList.AddItem(aquariumListItemContainer);
					}
				}
			}
		}
		else
		{
			// Removes pages from the last index downward, so the indices still to be removed keep
			// their values while the loop runs.
			for (int i = aquariumScrollList.Count - 1; i >= pageCount; --i)
			{
				aquariumScrollList.RemoveItem(i, true);
			}
		}
	}

	// MyAquarium의 목록과 정보를 보여줘야 한다.
	private void RefreshList()
	{
		// 게스트 모드에서는 처리하지 않는다.
		if (Global.Debugging == true || NetFish.instance.IsConnected() == false)
		{
			return;
		}

		// The buddy's data is shown when GameGlobal.BuddyModeCheck() is true, and the local user's
		// otherwise; BuildList picks its page count by the same rule.
		NetUser currentUser = null;
		if (GameGlobal.BuddyModeCheck())
		{
			currentUser = GameGlobal.buddy;
		}
		else
		{
			currentUser = GameGlobal.me;
		}

		if (sortType == SortType.Name)
		{
			// The name-sorted list is regenerated on each refresh, so additions and sales since
			// the last refresh are included; with Default sort the stored list order is used as
			// is.
			currentUser.GenerateAquariumListSortedByName();
		}
		int itemIndex = 0;
		int pageIndex = 0;
		int pageSubIndex = 0;
		AquariumListItemContainer aquariumListItemContainer = null;
		foreach (_FISHING_AquariumInfo item in sortType == SortType.Name ? currentUser.listAquariumSortedByName : currentUser.m_userInfo.listAquarium)
		{
			// Item n goes to page n / 5, slot n % 5; for example item 7 lands on page 1, slot 2.
			pageIndex = itemIndex / AquariumItemCountPerPage;
			pageSubIndex = itemIndex % AquariumItemCountPerPage;
			aquariumListItemContainer = aquariumScrollList.GetItem(pageIndex);
			if (aquariumListItemContainer != null)
			{
				AquariumItem aquariumItem = aquariumListItemContainer.GetItem(pageSubIndex);
				if (aquariumItem != null)
				{
					if (GameGlobal.BuddyModeCheck())
					{
						aquariumItem.InitViewBuddy(item.llItemSeq);
					}
					else
					{
						aquariumItem.InitView(item.llItemSeq);
					}
				}
			}
			itemIndex++;
		}

		int maxCount = 0;
		// Pads up to one page past the page holding the maximum. For a maximum of 7 this gives 10:
		// slots 7 to 9 are hidden because they lie beyond the maximum, and owned-count to 6 become
		// empty placeholders. Pages that BuildList did not create return null from GetItem and are
		// skipped.
		maxCount = (currentUser.m_nMaxAquariumCount / AquariumItemCountPerPage + 1) * AquariumItemCountPerPage;
		for (; itemIndex < maxCount; ++itemIndex)
		{
			pageIndex = itemIndex / AquariumItemCountPerPage;
			pageSubIndex = itemIndex % AquariumItemCountPerPage;
			aquariumListItemContainer = aquariumScrollList.GetItem(pageIndex);
			if (aquariumListItemContainer != null)
			{
				AquariumItem aquariumItem = aquariumListItemContainer.GetItem(pageSubIndex);
				if (aquariumItem != null)
				{
					if (itemIndex >= currentUser.m_nMaxAquariumCount)
					{
						aquariumItem.Hide(true);
					}
					else
					{
						aquariumItem.InitEmpty();
					}
				}
			}
		}

		// After BuildList removes pages, the current index can point past the end; it is then
		// clamped to the last page.
		if (aquariumScrollList.CurrentIndex >= aquariumScrollList.Count)
		{
			aquariumScrollList.ScrollTo(aquariumScrollList.Count - 1);
		}
	}

	/// <summary>
	/// Same page-count rule as BuildList, but it always uses the local user's maximum, since only
	/// one's own aquariums can be sold.
	/// </summary>
	private void BuildListSell()
	{
		if (aquariumListItemContainerPrefab == null)
			return;

		GameObject newObject = null;
		AquariumListItemContainer aquariumListItemContainer = null;
		int maxCount = GameGlobal.me.m_nMaxAquariumCount;
		int pageCount = 1;
		if (maxCount == 0)
		{
			pageCount = 1;
		}
		else if (maxCount > 0)
		{
			pageCount = (maxCount + AquariumItemCountPerPage - 1) / AquariumItemCountPerPage;
		}
		if (aquariumScrollListSell.Count < pageCount)
		{
			for (int i = aquariumScrollListSell.Count; i < pageCount; ++i)
			{
				newObject = (GameObject)GameObject.Instantiate(aquariumListItemContainerPrefab);
				if (newObject != null)
				{
					newObject.name = aquariumListItemContainerPrefab.name;
					aquariumListItemContainer = newObject.GetComponent<AquariumListItemContainer>();
					if (aquariumListItemContainer != null)
					{
						aquariumScrollListSell.AddItem(aquariumListItemContainer);
					}
				}
			}
		}
		else
		{
			for (int i = aquariumScrollListSell.Count - 1; i >= pageCount; --i)
			{
				aquariumScrollListSell.RemoveItem(i, true);
			}
		}
	}

	// MyAquarium의 목록과 정보를 보여줘야 한다.
	private void RefreshListSell()
	{
		// 게스트 모드에서는 처리하지 않는다.
		if (Global.Debugging == true || NetFish.instance.IsConnected() == false)
		{
			return;
		}
		if (sortType == SortType.Name)
		{
			// Lists are filled and padded the same way as in RefreshList, but slots are
			// initialised for selling and always come from the local user.
			GameGlobal.me.GenerateAquariumListSortedByName();
		}
		int itemIndex = 0;
		int pageIndex = 0;
		int pageSubIndex = 0;
		AquariumListItemContainer aquariumListItemContainer = null;
		foreach (_FISHING_AquariumInfo item in sortType == SortType.Name ? GameGlobal.me.listAquariumSortedByName : GameGlobal.me.m_userInfo.listAquarium)
		{
			pageIndex = itemIndex / AquariumItemCountPerPage;
			pageSubIndex = itemIndex % AquariumItemCountPerPage;
			aquariumListItemContainer = aquariumScrollListSell.GetItem(pageIndex);
			if (aquariumListItemContainer != null)
			{
				AquariumItem aquariumItem = aquariumListItemContainer.GetItem(pageSubIndex);
				if (aquariumItem != null)
				{
					aquariumItem.InitSell(item.llItemSeq);
				}
			}
			itemIndex++;
		}

		int maxCount = 0;
		maxCount = (GameGlobal.me.m_nMaxAquariumCount / AquariumItemCountPerPage + 1) * AquariumItemCountPerPage;
		for (; itemIndex < maxCount; ++itemIndex)
		{
			pageIndex = itemIndex / AquariumItemCountPerPage;
			pageSubIndex = itemIndex % AquariumItemCountPerPage;
			aquariumListItemContainer = aquariumScrollListSell.GetItem(pageIndex);
			if (aquariumListItemContainer != null)
			{
				AquariumItem aquariumItem = aquariumListItemContainer.GetItem(pageSubIndex);
				if (aquariumItem != null)
				{
					if (itemIndex >= GameGlobal.me.m_nMaxAquariumCount)
					{
						aquariumItem.Hide(true);
					}
					else
					{
						aquariumItem.InitEmpty();
					}
				}
			}
		}

		if (aquariumScrollListSell.CurrentIndex >= aquariumScrollListSell.Count)
		{
			aquariumScrollListSell.ScrollTo(aquariumScrollListSell.Count - 1);
		}
	}

	// MyAquarium의 목록과 정보를 보여줘야 한다.
	private void RefreshListSelect()
	{
		// 게스트 모드에서는 처리하지 않는다.
		if (Global.Debugging == true || NetFish.instance.IsConnected() == false)
		{
			return;
		}
		if (sortType == SortType.Name)
		{
			GameGlobal.me.GenerateAquariumListSortedByName();
		}
		int itemIndex = 0;
		int pageIndex = 0;
		int pageSubIndex = 0;
		AquariumListItemContainer aquariumListItemContainer = null;
		// Fills the shared View/Select scroll list. Each slot also receives fishType so it can
		// present the aquarium as a target for that fish.
		foreach (_FISHING_AquariumInfo item in sortType == SortType.Name ? GameGlobal.me.listAquariumSortedByName : GameGlobal.me.m_userInfo.listAquarium)
		{
			pageIndex = itemIndex / AquariumItemCountPerPage;
			pageSubIndex = itemIndex % AquariumItemCountPerPage;
			aquariumListItemContainer = aquariumScrollList.GetItem(pageIndex);
			if (aquariumListItemContainer != null)
			{
				AquariumItem aquariumItem = aquariumListItemContainer.GetItem(pageSubIndex);
				if (aquariumItem != null)
				{
					aquariumItem.InitSelect(item.llItemSeq, fishType);
				}
			}
			itemIndex++;
		}

		int maxCount = 0;
		maxCount = (GameGlobal.me.m_nMaxAquariumCount / AquariumItemCountPerPage + 1) * AquariumItemCountPerPage;
		for (; itemIndex < maxCount; ++itemIndex)
		{
			pageIndex = itemIndex / AquariumItemCountPerPage;
			pageSubIndex = itemIndex % AquariumItemCountPerPage;
			aquariumListItemContainer = aquariumScrollList.GetItem(pageIndex);
			if (aquariumListItemContainer != null)
			{
				AquariumItem aquariumItem = aquariumListItemContainer.GetItem(pageSubIndex);
				if (aquariumItem != null)
				{
					if (itemIndex >= GameGlobal.me.m_nMaxAquariumCount)
					{
						aquariumItem.Hide(true);
					}
					else
					{
						aquariumItem.InitEmpty();
					}
				}
			}
		}

		if (aquariumScrollList.CurrentIndex >= aquariumScrollList.Count)
		{
			aquariumScrollList.ScrollTo(aquariumScrollList.Count - 1);
		}
	}

	/// <summary>
	/// The Buy page count depends on the catalogue, not on owned aquariums. Only backgrounds with
	/// SHOP usage and a purchase limit of at least one are counted, and RefreshListBuy must use the
	/// same filter so that item indices line up with these pages.
	/// </summary>
	private void BuildListBuy()
	{
		if (aquariumListItemContainerPrefab == null)
			return;

		GameObject newObject = null;
		AquariumListItemContainer aquariumListItemContainer = null;
		int itemCount = 0;
		// Example: 7 buyable backgrounds give (7 + 4) / 5 = 2 pages; none gives one empty page.
		foreach (_FISHING_ITEM_MAST item in ItemData.m_listBackground)
		{
			if (ItemData.GetUsage(item.llItemId) == ITEM_USAGE.SHOP && item.nMaxCanBuyCount >= 1)
			{
				itemCount++;
			}
		}
		int pageCount = 1;
		if (itemCount == 0)
		{
			pageCount = 1;
		}
		else if (itemCount > 0)
		{
			pageCount = (itemCount + AquariumItemCountPerPage - 1) / AquariumItemCountPerPage;
		}
		if (aquariumScrollListBuy.Count < pageCount)
		{
			for (int i = aquariumScrollListBuy.Count; i < pageCount; ++i)
			{
				newObject = (GameObject)GameObject.Instantiate(aquariumListItemContainerPrefab);
				if (newObject != null)
				{
					newObject.name = aquariumListItemContainerPrefab.name;
					aquariumListItemContainer = newObject.GetComponent<AquariumListItemContainer>();
					if (aquariumListItemContainer != null)
					{
						aquariumScrollListBuy.AddItem(aquariumListItemContainer);
					}
				}
			}
		}
		else
		{
			for (int i = aquariumScrollListBuy.Count - 1; i >= pageCount; --i)
			{
				aquariumScrollListBuy.RemoveItem(i, true);
			}
		}

		// The clamp sits here for the Buy list because RefreshListBuy, unlike the other refresh
		// methods, does not clamp.
		if (aquariumScrollListBuy.CurrentIndex >= aquariumScrollListBuy.Count)
		{
			aquariumScrollListBuy.ScrollTo(aquariumScrollListBuy.Count - 1);
		}
	}

	/// <summary>
	/// It does not check for guest or debugging mode, since it reads only local catalogue data and
	/// not the server-side user list.
	/// </summary>
	private void RefreshListBuy()
	{
		int itemIndex = 0;
		int pageIndex = 0;
		int pageSubIndex = 0;
		AquariumListItemContainer aquariumListItemContainer = null;
		foreach (_FISHING_ITEM_MAST item in ItemData.m_listBackground)
		{
			if (ItemData.GetUsage(item.llItemId) == ITEM_USAGE.SHOP && item.nMaxCanBuyCount >= 1)
			{
				pageIndex = itemIndex / AquariumItemCountPerPage;
				pageSubIndex = itemIndex % AquariumItemCountPerPage;
				aquariumListItemContainer = aquariumScrollListBuy.GetItem(pageIndex);
				if (aquariumListItemContainer != null)
				{
					AquariumItem aquariumItem = aquariumListItemContainer.GetItem(pageSubIndex);
					if (aquariumItem != null)
					{
						aquariumItem.InitBuy(item.llItemId);
					}
				}
				itemIndex++;
			}
		}
		// Pads only the rest of the last filled page. With 7 items the last item sits on page 1,
		// so slots 7 to 9 get empty buy placeholders. With no items pageIndex stays 0 and slots 0
		// to 4 are padded.
		for (; itemIndex < (pageIndex + 1) * AquariumItemCountPerPage; ++itemIndex)
		{
			pageIndex = itemIndex / AquariumItemCountPerPage;
			pageSubIndex = itemIndex % AquariumItemCountPerPage;
			aquariumListItemContainer = aquariumScrollListBuy.GetItem(pageIndex);
			if (aquariumListItemContainer != null)
			{
				AquariumItem aquariumItem = aquariumListItemContainer.GetItem(pageSubIndex);
				if (aquariumItem != null)
				{
					aquariumItem.InitBuyEmpty();
				}
			}
		}
	}

	/// <summary>
	/// Both Buy and Sell are refused while viewing a buddy, matching ShowList, which hides these
	/// buttons in that case.
	/// </summary>
	public void OnButtonBuy()
	{
		if (GameGlobal.BuddyModeCheck())
			return;

		SoundManager.GetInstance().Play("fish_button", false, false, false);
		SetMode(Mode.Buy);
	}

	public void OnButtonSell()
	{
		if (GameGlobal.BuddyModeCheck())
			return;

		SoundManager.GetInstance().Play("fish_button", false, false, false);
		SetMode(Mode.Sell);
	}

	/// <summary>
	/// Paging is chosen by mode because View and Select share one list while Buy and Sell each have
	/// their own. The bounds checks make Prev on the first page and Next on the last page do
	/// nothing.
	/// </summary>
	public void OnButtonPrev()
	{
		int pageIndex = 0;
		switch (currentMode)
		{
			case Mode.View:
			case Mode.Select:
				pageIndex = aquariumScrollList.CurrentIndex - 1;
				if (pageIndex >= 0)
				{
					aquariumScrollList.ScrollTo(pageIndex);
				}
				break;
			case Mode.Sell:
				pageIndex = aquariumScrollListSell.CurrentIndex - 1;
				if (pageIndex >= 0)
				{
					aquariumScrollListSell.ScrollTo(pageIndex);
				}
				break;
			case Mode.Buy:
				pageIndex = aquariumScrollListBuy.CurrentIndex - 1;
				if (pageIndex >= 0)
				{
					aquariumScrollListBuy.ScrollTo(pageIndex);
				}
				break;
		}
	}

	public void OnButtonNext()
	{
		int pageIndex = 0;
		switch (currentMode)
		{
			case Mode.View:
			case Mode.Select:
				pageIndex = aquariumScrollList.CurrentIndex + 1;
				if (pageIndex < aquariumScrollList.Count)
				{
					aquariumScrollList.ScrollTo(pageIndex);
				}
				break;
			case Mode.Sell:
				pageIndex = aquariumScrollListSell.CurrentIndex + 1;
				if (pageIndex < aquariumScrollListSell.Count)
				{
					aquariumScrollListSell.ScrollTo(pageIndex);
				}
				break;
			case Mode.Buy:
				pageIndex = aquariumScrollListBuy.CurrentIndex + 1;
				if (pageIndex < aquariumScrollListBuy.Count)
				{
					aquariumScrollListBuy.ScrollTo(pageIndex);
				}
				break;
		}
	}

	/// <summary>
	/// Buy and Sell return to View with the animated slide. Select asks the scene to close the
	/// whole list. View has no case here, since ShowList hides this button and the top menu's close
	/// button is used instead.
	/// </summary>
	public void OnButtonClose()
	{
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		switch (currentMode)
		{
			case Mode.Buy:
			case Mode.Sell:
				SetMode(Mode.View);
				break;
			case Mode.Select:
				if (AquariumScene.IsExist() == true)
				{
					AquariumScene.Instance.CloseAquariumList();
				}
				break;
		}
	}

	/// <summary>
	/// Registered in Start on the matching scroll list, so swipes and ScrollTo calls both update
	/// Prev/Next.
	/// </summary>
	public void OnAquariumScrollListChanged(IUIObject obj)
	{
		UpdatePrevNext();
	}

	public void OnAquariumScrollListBuyChanged(IUIObject obj)
	{
		UpdatePrevNext();
	}

	public void OnAquariumScrollListSellChanged(IUIObject obj)
	{
		UpdatePrevNext();
	}

	/// <summary>
	/// Prev is enabled on any page but the first, and Next on any page but the last; with a single
	/// page both are disabled.
	/// </summary>
	private void UpdatePrevNext()
	{
		switch (currentMode)
		{
			case Mode.View:
			case Mode.Select:
				buttonPrev.controlIsEnabled = (aquariumScrollList.CurrentIndex != 0) ? true : false;
				buttonNext.controlIsEnabled = (aquariumScrollList.CurrentIndex + 1 < aquariumScrollList.Count) ? true : false;
				break;
			case Mode.Sell:
				buttonPrev.controlIsEnabled = (aquariumScrollListSell.CurrentIndex != 0) ? true : false;
				buttonNext.controlIsEnabled = (aquariumScrollListSell.CurrentIndex + 1 < aquariumScrollListSell.Count) ? true : false;
				break;
			case Mode.Buy:
				buttonPrev.controlIsEnabled = (aquariumScrollListBuy.CurrentIndex != 0) ? true : false;
				buttonNext.controlIsEnabled = (aquariumScrollListBuy.CurrentIndex + 1 < aquariumScrollListBuy.Count) ? true : false;
				break;
		}
	}

	/// <summary>
	/// Calls the Impl methods directly rather than the coroutines, so in Buy or Sell mode it
	/// rebuilds the list and re-runs the show tween without first snapping it to the hidden
	/// position.
	/// </summary>
	public void Refresh()
	{
		switch (currentMode)
		{
			case Mode.View:
				ShowList();
				break;
			case Mode.Buy:
				ShowListBuyImpl(true);
				break;
			case Mode.Sell:
				ShowListSellImpl(true);
				break;
			case Mode.Select:
				ShowListSelect();
				break;
		}
	}

	/// <summary>
	/// Uses the stored value only if it names a SortType member, so an unknown stored number leaves
	/// the sort at its default of 0 (Default).
	/// </summary>
	private void LoadSortType()
	{
		if (PlayerPrefs.HasKey("AquariumListSortType") == true)
		{
			int sortTypeInt = PlayerPrefs.GetInt("AquariumListSortType", 0);
			if (System.Enum.IsDefined(typeof(SortType), sortTypeInt))
			{
				sortType = (SortType)sortTypeInt;
			}
		}
		RefreshSortButton();
	}

	/// <summary>
	/// The label names the order the button will switch to, not the current one.
	/// </summary>
	private void RefreshSortButton()
	{
		if (sortType == SortType.Name)
		{
			buttonSort.spriteText.Text = "Sort by\nTime";
		}
		else
		{
			buttonSort.spriteText.Text = "Sort by\nName";
		}
	}

	/// <summary>
	/// The sort toggles between the two orders, and the current mode's list is rebuilt right away.
	/// The choice is then written to PlayerPrefs so that LoadSortType restores it the next time
	/// Start runs.
	/// </summary>
	public void OnButtonSort()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		if (sortType == SortType.Default)
		{
			sortType = SortType.Name;
		}
		else
		{
			sortType = SortType.Default;
		}
		RefreshSortButton();
		// Saving & Applying SortType
		Refresh();
		PlayerPrefs.SetInt("AquariumListSortType", (int)sortType);
		PlayerPrefs.Save();
	}
}

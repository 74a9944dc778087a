/*
 * Lets the player pick a target aquarium from a paged scroll list with five aquariums per
 * container. One instance is created lazily by Create and cleared by Destroy. Show stores the fish
 * type, resizes containers to the maximum aquarium count, and fills slots from the user's aquarium
 * list in the saved sort order. It marks unused slots as empty or hidden and moves PackMoney and
 * PackTopMenu relative to this panel. Prev/Next follow the scroll position, and the sort toggle is
 * saved to PlayerPrefs and reloaded on Start.
 */
using UnityEngine;

using System.IO;

public class PackAquariumListSelect : MonoBehaviourEx {
	// inspector
	public AquariumScrollList aquariumScrollList;
	public GameObject aquariumListItemContainerPrefab;
	public SimpleSprite imageListBG;
	public UIButtonScaleEx buttonPrev;
	public UIButtonScaleEx buttonNext;
	public UIButtonScaleEx buttonClose;
	public UIButtonScaleEx buttonSort;

	[HideInInspector]
	public int fishType;

	const int AquariumItemCountPerPage = 5;

	bool m_started = false;
	AquariumList.SortType sortType;
	/// <summary>
	/// Added to this panel's local z when repositioning PackMoney and PackTopMenu.
	/// </summary>
	float offsetPacks = -30f;

	public CAlign buttonCloseAlign;
	public CAlign imageListBGAlign;

	protected static PackAquariumListSelect m_instance = null;
	public static PackAquariumListSelect GetInstance() { return m_instance; }

	/// <summary>
	/// Reuses the existing instance if there is one; each call reparents it, sets its local z and
	/// passes the camera to the align helpers.
	/// </summary>
	public static PackAquariumListSelect Create(Transform parent, Camera cam, float localZ)
	{
		if (null == m_instance) {
			m_instance = CUtility.Instantiate<PackAquariumListSelect>("Prefab/Pack/Pack AquariumListSelect");
		}
		m_instance.transform.parent = parent;
		m_instance.transform.localPosition = new Vector3(0, 0, localZ);
		m_instance.SetCamera(cam);

		return m_instance;
	}

	public static void Destroy()
	{
		if (null != m_instance) {
			GameObject.Destroy(m_instance.gameObject);
			m_instance = null;
		}
	}

	public static bool IsExist()
	{
		return m_instance != null;
	}

	void SetCamera(Camera cam)
	{
		if (cam == null) 
			return;

		if (buttonCloseAlign != null)
			buttonCloseAlign.SetCamera(cam);

		if (imageListBGAlign != null)
			imageListBGAlign.SetCamera(cam);
	}

	public bool IsShow
	{
		get { return gameObject.active; }
	}

	public override void Awake()
	{
		base.Awake();
	}

	// Use this for initialization
	public override void Start ()
	{
		// Show may call Start before Unity does, so this guard keeps the setup from running twice.
		if ( m_started ) return; 
		m_started = true;

		base.Start();
		if (aquariumScrollList != null)
		{
			// The scroll list's viewable width matches the background width.
			aquariumScrollList.viewableArea.x = imageListBG.width;
			aquariumScrollList.SetValueChangedDelegate(OnAquariumScrollListChanged);
		}

		// A curtain is added as a child, one unit further along z than the panel.
		if (KeepnetScene.IsExist ()) {
			Curtain c = Curtain.Create(KeepnetScene.GetInstance().m_cameraUI, transform.position.z + 1);
			c.transform.parent = transform;
		}

		// Texture scale is the displayed size over the pixel size; for example, 600 wide over 300
		// pixels gives 2.
		imageListBG.renderer.sharedMaterial.mainTextureScale = new Vector2(imageListBG.width / imageListBG.pixelDimensions.x, 
		                                                                   imageListBG.height / imageListBG.pixelDimensions.y); 

		LoadSortType();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
	}

	public void Show(int _fishType)
	{
		if (!m_started) {
			Start();
		}
		gameObject.SetActiveRecursively(true);

		fishType = _fishType;

		ShowListSelect();
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
		// Hiding also hides the close button and reports the tutorial touch point.
		buttonClose.Hide (true);

		TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_AQUALISTSELECT_CLOSE);
	}

	void ShowListSelect()
	{
		BuildList();
		RefreshListSelect ();

		buttonClose.Hide (false);
		buttonClose.spriteText.Text = "Cancel";

		if (PackMoney.IsExist ()) {
			PackMoney.instance.SetLayout(PackMoney.Layout.AquaSelect, 260);
			PackMoney.instance.transform.localPosition = new Vector3(PackMoney.instance.transform.localPosition.x, PackMoney.instance.transform.localPosition.y, this.transform.localPosition.z + offsetPacks);
		}

		if (PackTopMenu.IsExist ()) {
			PackTopMenu.instance.SetLayout(PackTopMenu.Layout.AquaList);
			PackTopMenu.instance.m_textTitle.Text = "Select Aquarium";
			PackTopMenu.instance.m_buttonClose.Hide(true);

			PackTopMenu.instance.transform.localPosition = new Vector3(PackTopMenu.instance.transform.localPosition.x, PackTopMenu.instance.transform.localPosition.y, this.transform.localPosition.z + offsetPacks);
		}

		UpdatePrevNext();

		TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_AQUALISTSELECT_SHOW);
	}

	// 수조 갯수를 참조하여 만들어준다.
	void BuildList()
	{
		if (aquariumListItemContainerPrefab == null)
			return;

		GameObject obj = null;
		AquariumListItemContainer item = null;
		int i = 0;

		// 수조 갯수 참조
		int nMaxAqua = GameGlobal.me.m_nMaxAquariumCount;

		// Rounds up to whole pages: 12 aquariums gives (12+4)/5 = 3 containers, and 0 or a
		// negative count keeps 1.
		int containerCount = 1;
		if(nMaxAqua == 0)
		{
			containerCount = 1;
		}
		else if(nMaxAqua > 0)
		{
			containerCount = (nMaxAqua + AquariumItemCountPerPage - 1) / AquariumItemCountPerPage;
		}

		if (aquariumScrollList.Count < containerCount)
		{
			// Missing containers are cloned from the prefab; objects without
			// AquariumListItemContainer are not added.
			for (i = aquariumScrollList.Count; i < containerCount; i++)
			{
				obj = (GameObject)GameObject.Instantiate(aquariumListItemContainerPrefab);
				if (obj != null)
				{
					obj.name = aquariumListItemContainerPrefab.name;
					item = obj.GetComponent<AquariumListItemContainer>();
					if (item != null)
					{
						aquariumScrollList.AddItem(item);
					}
				}
			}
		}
		else
		{
			// The loop removes from the last index down to containerCount while Count shrinks.
			for (i = aquariumScrollList.Count - 1; i >= containerCount; i--)
			{
				aquariumScrollList.RemoveItem(i, true);
			}
		}
	}

	void RefreshListSelect()
	{
		// Slots are filled only when connected and not debugging; otherwise existing items stay as
		// they were.
		if (!Global.Debugging && NetFish.instance.IsConnected())
		{
			if (sortType == AquariumList.SortType.Name)
				GameGlobal.me.GenerateAquariumListSortedByName();

			int count = 0;
			int container = 0;
			int index = 0;
			AquariumListItemContainer aquariumListItemContainer = null;

			foreach (_FISHING_AquariumInfo aInfo in sortType == AquariumList.SortType.Name ? GameGlobal.me.listAquariumSortedByName : GameGlobal.me.m_userInfo.listAquarium)
			{
				// Maps the running count to a page and slot; for example, count 7 gives container
				// 1, index 2.
				container = count / AquariumItemCountPerPage;
				index = count % AquariumItemCountPerPage;
				aquariumListItemContainer = aquariumScrollList.GetItem(container);
				
				if (aquariumListItemContainer != null)
				{
					AquariumItem aquariumListItem = aquariumListItemContainer.GetItem(index);
					if (aquariumListItem != null)
						aquariumListItem.InitSelect(aInfo.llItemSeq, this.fishType);
				}
				count++;
			}

			// Remaining slots run up to (max/5+1)*5. With a max of 12 that is 15, so slots 12 to
			// 14 are hidden and slots below 12 without an aquarium show as empty.
			for (int i = count; i < ((GameGlobal.me.m_nMaxAquariumCount / AquariumItemCountPerPage)+1)*AquariumItemCountPerPage; i++)
			{
				container = i / AquariumItemCountPerPage;
				index = i % AquariumItemCountPerPage;
				aquariumListItemContainer = aquariumScrollList.GetItem(container);
				if (aquariumListItemContainer != null)
				{
					AquariumItem aquariumListItem = aquariumListItemContainer.GetItem(index);
					if (aquariumListItem != null)
					{
						if (i >= GameGlobal.me.m_nMaxAquariumCount)
							aquariumListItem.Hide(true);
						else
							aquariumListItem.InitEmpty();
					}
				}
			}

			// Fix last index
			if (aquariumScrollList.CurrentIndex >= aquariumScrollList.Count)
			{
				// Moves to the last container when the list shrank below the current page.
				aquariumScrollList.ScrollTo(aquariumScrollList.Count - 1);
			}
		}
	}

	public void OnButtonPrev()
	{
		// Both step buttons ignore moves past either end.
		int index = aquariumScrollList.CurrentIndex - 1;
		if (index >= 0)
			aquariumScrollList.ScrollTo(index);
	}

	public void OnButtonNext()
	{
		int index = aquariumScrollList.CurrentIndex + 1;
		if (index < aquariumScrollList.Count)
			aquariumScrollList.ScrollTo(index);
	}

	public void OnButtonClose()
	{
		// Closing also tells KeepnetScene, when it exists, that the selection was closed.
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		Hide();

		if (KeepnetScene.IsExist ()) {
			KeepnetScene.GetInstance().OnCloseAquariumListSelect();
		}
	}

	public void OnAquariumScrollListChanged(IUIObject obj)
	{
		UpdatePrevNext();
	}

	void UpdatePrevNext()
	{
		// Prev/Next Button
		buttonPrev.controlIsEnabled = (aquariumScrollList.CurrentIndex == 0) ? false : true;
		// Prev is off on the first page, and Next is on only while a later container exists.
		buttonNext.controlIsEnabled = (aquariumScrollList.CurrentIndex + 1 < aquariumScrollList.Count) ? true : false;
	}

	public void Refresh()
	{
		ShowListSelect();
	}

	void LoadSortType()
	{
		// A stored value is used only if it is a defined SortType; otherwise the field keeps its
		// default.
		if (PlayerPrefs.HasKey("AquariumListSortType")) {
			int sortTypeInt = PlayerPrefs.GetInt("AquariumListSortType", (int)AquariumList.SortType.Default);
			if (System.Enum.IsDefined(typeof(AquariumList.SortType), sortTypeInt)) {
				sortType = (AquariumList.SortType)sortTypeInt;
			}
		}

		RefreshSortButton();
	}

	void RefreshSortButton()
	{
		if (sortType == AquariumList.SortType.Name) {
			// The label names the order a tap will switch to, not the current order.
			buttonSort.spriteText.Text = "Sort by\nTime";
		} else {
			buttonSort.spriteText.Text = "Sort by\nName";
		}
	}

	public void OnButtonSort()
	{
		SoundManager.GetInstance().Play("fish_button", false, false, false);

		// Toggles between Default and Name; any other value switches to Default.
		if (sortType == AquariumList.SortType.Default) {
			sortType = AquariumList.SortType.Name;
		} else {
			sortType = AquariumList.SortType.Default;
		}

		RefreshSortButton();
		Refresh();

		// sorttype save
		PlayerPrefs.SetInt("AquariumListSortType", (int)sortType);
		// The new order is saved right away, so the next Start's LoadSortType restores it.
		PlayerPrefs.Save();
	}
}

/*
 * Shows the player's bag as a scrolling list with one tab per bag, in a normal, gift or level-up
 * mode. One instance at a time is tracked in s_instance. Create loads the prefab. Setup points
 * every tab button, the Close button and the list at this pack, applies the mode, builds the
 * chosen tab and refreshes the full-bag markers. Taps arrive in OnInputEx, which routes them by
 * object-name prefix to this class or to shared popup handlers in SceneUtility. Tab taps rebuild
 * the list through a coroutine that waits one frame behind a loading popup. Expansion taps send a
 * request whose reply arrives in OnNetUpgradeItemInfo and opens the slot-expansion popup.
 */
using System.Collections;
using System.Collections.Generic;
using XX;

/// <summary>
/// マイバック
/// </summary>
public class PackMyBag : MonoBehaviourPack
{
    public const int WIDTH = 604;
    public const int HEIGHT = 576;

    public enum Mode
    {
        None,
        Gift,
        LevelUp,
    }
    /// <summary>
    /// Set through SetMode during Setup. Gift mode filters some items out of the list, hides the
    /// full markers and blocks bound items from being chosen.
    /// </summary>
    [System.NonSerialized]
    public Mode m_mode = Mode.None;

    public UIBigScrollListEx m_list;
    protected float m_listScrollPos = 0; // リストスクロールポジション

    // 右上
    public UIStateToggleBtnEx m_buttonFishConsume;      // 「オ」アイテム欄切替ボタン
    public UIStateToggleBtnEx m_buttonFish;             // 「サ」アイテム欄切替ボタン
    public UIStateToggleBtnEx m_buttonGeneral;          // 「雑」アイテム欄切替ボタン
    public UIStateToggleBtnEx m_buttonParts;            // 「道」アイテム欄切替ボタン
    public UIStateToggleBtnEx m_buttonTicket;           // 券アイテム欄切替ボタン
    /// <summary>
    /// ListUpdateFull shows each marker only outside Gift mode and only while its bag reports full;
    /// the ticket tab has no marker.
    /// </summary>
    public PackedSprite m_imageFishConsumeFull;         // 「オ」満帆表示
    public PackedSprite m_imageFishFull;                // 「サ」満帆表示
    public PackedSprite m_imageGeneralFull;             // 「雑」満帆表示
    public PackedSprite m_imagePartsFull;               // 「道」満帆表示

    public UIButtonScaleEx m_buttonClose;               // 閉じるボタン

    /// <summary>
    /// Raised by ListBuild_Coroutine after its first yield and lowered when it finishes; ListBuild
    /// checks it to stop a build still marked active.
    /// </summary>
    protected bool m_listBuild_Horizon_act = false;
    /// <summary>
    /// Row prefabs loaded in Setup and swapped into m_list.m_prefabItem by the build coroutines:
    /// horizon rows for the four bags, ticket rows for the ticket tab.
    /// </summary>
    protected UnityEngine.GameObject m_prefabHorizon;
    protected UnityEngine.GameObject m_prefabTicket;

    /// <summary>
    /// Source of bag contents, bag sizes and the full and extend checks; it is set in Setup, so the
    /// list methods need Setup to have run first.
    /// </summary>
    protected NetUser m_user;
    /// <summary>
    /// When true, the Close button only plays its sound and the pack stays open.
    /// </summary>
    protected bool m_skipClose = false;

    public enum LIST
    {
        NONE = 0,
        FISH_CONSUME,   // オ
        FISH,           // サ
        GENERAL,        // 雑
        PARTS,          // 道
        TICKET,         // 券
    }
    /// <summary>
    /// Starts as NONE, so the first ListSelect with any real tab always builds; later calls for the
    /// tab already shown build nothing.
    /// </summary>
    [System.NonSerialized]
    protected LIST m_listType = LIST.NONE; // 現在使用中のリストタイプ

    [System.NonSerialized]
    public string m_giftReceiverNick;

    public void SkipClose(bool skip) { m_skipClose = skip; }

    public LIST p_listType { get { return m_listType; } }

    /// <summary>
    /// Set by Create and cleared by Destroy, or by OnDestroy of the same object; a second Create
    /// replaces the reference without destroying the first object.
    /// </summary>
    protected static PackMyBag s_instance = null;
    public static PackMyBag instance { get { return s_instance; } }

    public static bool IsExist()
    {
        if (null == s_instance)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Loads and instantiates the prefab under parent and records it as the instance, but leaves it
    /// unconfigured; the factories below call Setup right after.
    /// </summary>
    public static PackMyBag Create(UnityEngine.Transform parent)
    {
        UnityEngine.Object obj = UnityEngine.Resources.Load("Prefab/Pack/Pack MyBag");
        s_instance = CUtility.Instantiate<PackMyBag>(obj);
        s_instance.transform.parent = parent;
        obj = null;

        TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_MYBAG_CREATE);

        return s_instance;
    }

    public static PackMyBag Create(UnityEngine.Transform parent, UnityEngine.Camera cam, UIInputEx recv,
                                   NetUser user, LIST type)
    {
        PackMyBag pack = Create(parent);

        pack.Setup(cam, recv, user, type, Mode.None);

        return pack;
    }

    public static PackMyBag CreateLevelUp(UnityEngine.Transform parent, UnityEngine.Camera cam, UIInputEx recv,
        NetUser user, LIST type)
    {
        PackMyBag pack = Create(parent);

        pack.Setup(cam, recv, user, type, Mode.LevelUp);

        return pack;
    }

    /// <summary>
    /// Same as the other factories but in Gift mode; the receiver nick is only stored in
    /// m_giftReceiverNick, which nothing in this class reads.
    /// </summary>
    public static PackMyBag CreateGift(UnityEngine.Transform parent, UnityEngine.Camera cam, UIInputEx recv,
        NetUser user, LIST type, string receiverUserNick)
    {
        PackMyBag pack = Create(parent);
        pack.m_giftReceiverNick = receiverUserNick;
        pack.Setup(cam, recv, user, type, Mode.Gift);

        return pack;
    }

    /// <summary>
    /// Closes every item popup this pack can open, including the wear and sell popups that
    /// PopupHideAll leaves alone, then destroys the tracked instance if there is one.
    /// </summary>
    public static void Destroy()
    {
        PopupItemMyBag.DelInstance();
        PopupItemOKCancel.DelInstance();
        PopupItemGift.DelInstance();
        PopupItemOK.DelInstance();
        PopupItemOKWear.DelInstance();
        PopupItemSell.DelInstance();

        if (null != s_instance)
        {
            // Object.Destroy takes effect later in the frame, so the prefab fields and the static
            // reference are cleared right away; OnDestroy then finds s_instance already null.
            UnityEngine.Object.Destroy(s_instance.gameObject);
            s_instance.m_prefabHorizon = null;
            s_instance.m_prefabTicket = null;
            s_instance = null;
        }
    }

    public void Setup(UnityEngine.Camera cam, UIInputEx recv, NetUser user,
                      LIST list, Mode mode)
    {
        // Loaded on every Setup; the build coroutines read these, so they must be set before
        // ListSelect triggers the first build.
        m_prefabHorizon = UnityEngine.Resources.Load("Prefab/ListItem/ListItem Item Horizon") as UnityEngine.GameObject;
        m_prefabTicket = UnityEngine.Resources.Load("Prefab/ListItem/ListItem Item Ticket") as UnityEngine.GameObject;

        this.p_recv = recv;

        m_slide.SetCamera(cam);

        m_user = user;

        m_mode = mode;

        // Each tab button, the Close button and the list send their taps back to this pack's
        // OnInputEx.
        m_buttonFishConsume.scriptToInvokeEx = this;
        m_buttonFish.scriptToInvokeEx = this;
        m_buttonGeneral.scriptToInvokeEx = this;
        m_buttonParts.scriptToInvokeEx = this;
        m_buttonTicket.scriptToInvokeEx = this;
        m_buttonClose.scriptToInvokeEx = this;
        m_list.scriptToInvokeEx = this;

        // The mode is applied before the first build because ListBuild_Coroutine reads m_mode to
        // filter gift items and to set each row's gift flag.
        SetMode(mode);

        ListSelect(list);
        ListUpdateFull();
    }

    /// <summary>
    /// Gift and LevelUp show Close and hide the ticket and parts tabs; any other mode hides Close
    /// and leaves the tabs as they are, so switching back to None does not bring hidden tabs back.
    /// </summary>
    public void SetMode(Mode mode)
    {
        if (mode == Mode.Gift)
        {
            m_buttonClose.gameObject.SetActiveRecursively(true);
            m_buttonTicket.gameObject.SetActiveRecursively(false);
            m_buttonParts.gameObject.SetActiveRecursively(false);
        }
        else if (mode == Mode.LevelUp)
        {
            m_buttonClose.gameObject.SetActiveRecursively(true);
            m_buttonTicket.gameObject.SetActiveRecursively(false);
            m_buttonParts.gameObject.SetActiveRecursively(false);
        }
        else
        {
            m_buttonClose.gameObject.SetActiveRecursively(false);
        }

        m_mode = mode;
    }

    //=============================================
    // 基本処理
    // Monobehaviour
    //=============================================

    public override void Awake()
    {
        base.Awake();

        m_list.dragThreshold = CUtility.GetDragThreshold();
        m_list.scrollDecelCoef = 0.8f;  // 減速係数

        // Registers for network replies so the OnNet overrides below get called; OnDestroy removes
        // the registration.
        NetFish.instance.HandlerAdd(this);
    }

    public override void Start()
    {
        base.Start();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        NetFish.instance.HandlerRemove(this);

        // The static reference is cleared only while it still points at this object, so destroying
        // an older pack cannot clear a newer one.
        if (null != s_instance &&
            s_instance == this)
        {
            s_instance.m_prefabHorizon = null;
            s_instance.m_prefabTicket = null;

            s_instance = null;
        }

        TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_MYBAG_CLOSE);
    }

    /// <summary>
    /// Closes the four popups a tab switch could leave open; the wear and sell popups are closed
    /// only by Destroy.
    /// </summary>
    public void PopupHideAll()
    {
        PopupItemMyBag.DelInstance();
        PopupItemGift.DelInstance();
        PopupItemOKCancel.DelInstance();
        PopupItemOK.DelInstance();
    }

    // タッチされた（個別処理）
    // for UIInput
    public override void OnInputEx(UnityEngine.GameObject go)
    {
        // Routes each tap by the name prefix of the tapped object: this pack's own controls first,
        // then each popup, with SceneUtility handling the shared ones and this pack as their
        // receiver. The base handler runs for every tap, whether or not a prefix matched.
        if (go.name.StartsWith("PMB "))
        {
            OnInputEx_PackMyBag(go);
        }
        else if (go.name.StartsWith("PIMB "))
        {
            SceneUtility.OnInputEx_PopupItemMyBag(go, this.transform, this, m_slide.GetCamera());
        }
        else if (go.name.StartsWith("PIOC "))
        {
            SceneUtility.OnInputEx_PopupItemOKCancel(go, this.transform, this, m_slide.GetCamera());
        }
        else if (go.name.StartsWith("PIG "))
        {
            OnInputEx_PopupItemGift(go);
        }
        else if (go.name.StartsWith("PIO "))
        {
            OnInputEx_PopupItemOK(go);
        }
        else if (go.name.StartsWith("PITS "))
        {
            SceneUtility.OnInputEx_PopupItemSell(go, this.transform, this, m_slide.GetCamera());
        }

        base.OnInputEx(go);
    }

    public void OnInputEx_PackMyBag(UnityEngine.GameObject go)
    {
        // The checks run in order and the first EndsWith match wins, so the Expansion names must
        // be tested before the plain tab names, since "Expansion Fish" also ends with "Fish".
        if (go.name.EndsWith("List"))
        {
            // Assumes a list row is selected and that it carries an item view and a GameItem.
            // Empty slot rows have null item data, so neither branch acts on them.
            UIListItemEx item = (UIListItemEx)m_list.SelectedItem;

            ListItem_ItemHorizon item2 = item.GetComponent<ListItem_ItemHorizon>();

            GameItem data = (GameItem)item.data;
            // In Gift mode a bound item cannot be chosen; an OK popup explains why, and the list
            // stays disabled until OnInputEx_PopupItemOK dismisses that popup.
            if (m_mode == Mode.Gift &&
                null != data &&
                data.m_item.bLock)
            {
                PopupItemOK.GetInstance().ShowModal(this.transform, this, null, null,
                        "Cannot Gift", "You cannot gift a bound item.", false);

                ListEnable(false);

                SoundManager.GetInstance().Play("fish_button", false, false, false);
            }
            else if (item2.p_type == ListItem_ItemHorizon.Type.Item &&
                     null != data)
            {
                // Only item rows with data open the item popup; expansion rows and empty slots get
                // no popup and no sound here.
                ShowPopupItemMyBag(data);

                SoundManager.GetInstance().Play("fish_button", false, false, false);
            }
        }
        else if (go.name.EndsWith("Expansion FishConsume"))
        {
            SoundManager.GetInstance().Play("fish_button", false, false, false);

            // Each bag sends its own numeric type with the request. The reply arrives in
            // OnNetUpgradeItemInfo, which hides the loading popup shown here.
            ShowPopupLoading();
            NetFish.instance.Send_UpgradeItemInfo(2);
        }
        else if (go.name.EndsWith("Expansion Fish"))
        {
            SoundManager.GetInstance().Play("fish_button", false, false, false);

            ShowPopupLoading();
            NetFish.instance.Send_UpgradeItemInfo(1);
        }
        else if (go.name.EndsWith("Expansion General"))
        {
            SoundManager.GetInstance().Play("fish_button", false, false, false);

            ShowPopupLoading();
            NetFish.instance.Send_UpgradeItemInfo(3);
        }
        else if (go.name.EndsWith("Expansion Parts"))
        {
            SoundManager.GetInstance().Play("fish_button", false, false, false);

            ShowPopupLoading();
            NetFish.instance.Send_UpgradeItemInfo(19);
        }
        else if (go.name.EndsWith("FishConsume"))
        {
            SoundManager.GetInstance().Play("fish_tab", false, false, false);

            // A tab switch closes any open popup and re-enables the list. While a slot pack exists
            // and no buddy home is open, the slot pack follows the tab: fish slots for both fish
            // tabs, general slots for General, hidden for Ticket and Parts.
            ListSelect(LIST.FISH_CONSUME);
            PopupHideAll();
            ListEnable(true);

            if ( PackSlot.IsExist() && !PackBuddyHome.IsExist()  )
            {
                PackSlot.instance.Show(PackSlot.TYPE.FISH);
            }
        }
        else if (go.name.EndsWith("Ticket"))
        {
            SoundManager.GetInstance().Play("fish_tab", false, false, false);

            ListSelect(LIST.TICKET);
            PopupHideAll();
            ListEnable(true);

            if ( PackSlot.IsExist()  && !PackBuddyHome.IsExist() )
            {
                PackSlot.instance.Hide();
            }
        }
        else if (go.name.EndsWith("Fish"))
        {
            SoundManager.GetInstance().Play("fish_tab", false, false, false);

            ListSelect(LIST.FISH);
            PopupHideAll();
            ListEnable(true);

            if ( PackSlot.IsExist()  && !PackBuddyHome.IsExist() )
            {
                PackSlot.instance.Show(PackSlot.TYPE.FISH);
            }
        }
        else if (go.name.EndsWith("General"))
        {
            SoundManager.GetInstance().Play("fish_tab", false, false, false);

            ListSelect(LIST.GENERAL);
            PopupHideAll();
            ListEnable(true);

            if ( PackSlot.IsExist()  && !PackBuddyHome.IsExist() )
            {
                PackSlot.instance.Show(PackSlot.TYPE.GENERAL);
            }
        }
        else if (go.name.EndsWith("Parts"))
        {
            SoundManager.GetInstance().Play("fish_tab", false, false, false);

            ListSelect(LIST.PARTS);
            PopupHideAll();
            ListEnable(true);

            if ( PackSlot.IsExist()  && !PackBuddyHome.IsExist() )
            {
                PackSlot.instance.Hide();
            }
        }
        else if (go.name.EndsWith("Close"))
        {
            SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

            if ( false == m_skipClose )
            {
                Destroy();
            }
        }
    }

    public void OnInputEx_PopupItemOK(UnityEngine.GameObject go)
    {
        // The list is re-enabled only when no item popup remains open and the OK popup is not in
        // GwiSok mode; in that mode the list stays disabled after the popup closes.
        if (go.name.EndsWith("Cancel") ||
            go.name.EndsWith("OK"))
        {
            if (!PopupItemMyBag.IsExist() &&
                PopupItemOK.GetInstance().m_mode != PopupItemOK.Mode.GwiSok)
            {
                ListEnable(true);
            }

            PopupItemOK.DelInstance();
        }
    }

    public void OnInputEx_PopupItemGift(UnityEngine.GameObject go)
    {
        // Cancel closes the gift popup and re-enables the list; a Gift tap matches but does
        // nothing here.
        if (go.name.EndsWith("Cancel"))
        {
            PopupItemGift.DelInstance();

            ListEnable(true);
        }
        else if (go.name.EndsWith("Gift"))
        {
        }
    }

    /// <summary>
    /// Opens the item popup with a flag saying whether gift mode is on, and disables the list until
    /// a popup handler re-enables it.
    /// </summary>
    public void ShowPopupItemMyBag(GameItem item)
    {
        PopupItemMyBag.GetInstance().ShowModal(this.transform, this, null, null,
                                               item, Mode.Gift == m_mode);

        ListEnable(false);
    }

    /// <summary>
    /// The preset is read by the next bag-tab build and then reset to 0, so only one build restores
    /// it; ticket builds ignore it.
    /// </summary>
    public void ListScroll_Preset(float pos) { m_listScrollPos = pos; }
    public float ListScroll_GetPos() { return m_list.ScrollPosition; }

    public void ListSelect(LIST type)
    {
        // The rebuild, toggle states and input blocking happen only when the tab changes. The
        // selected tab shows state 1 and blocks input so it cannot be tapped again; the others
        // show 0 and accept taps.
        if (m_listType != type)
        {
            ListBuild(type);
            m_buttonFishConsume.SetToggleState((int)(type == LIST.FISH_CONSUME ? 1 : 0));
            m_buttonFish.SetToggleState((int)(type == LIST.FISH ? 1 : 0));
            m_buttonGeneral.SetToggleState((int)(type == LIST.GENERAL ? 1 : 0));
            m_buttonParts.SetToggleState((int)(type == LIST.PARTS ? 1 : 0));
            m_buttonTicket.SetToggleState((int)(type == LIST.TICKET ? 1 : 0));

            m_buttonFishConsume.BlockInput(type == LIST.FISH_CONSUME ? true : false);
            m_buttonFish.BlockInput(type == LIST.FISH ? true : false);
            m_buttonGeneral.BlockInput(type == LIST.GENERAL ? true : false);
            m_buttonParts.BlockInput(type == LIST.PARTS ? true : false);
            m_buttonTicket.BlockInput(type == LIST.TICKET ? true : false);

            m_listType = type;

            TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_MYBAG_LIST_CHANGE);
        }
    }

    /// <summary>
    /// Expansion rows carry their own slot buttons that the list's control flag does not reach, so
    /// each is set as well; rows without a ListItem_ItemHorizon are skipped.
    /// </summary>
    public void ListEnable(bool enable)
    {
        m_list.controlIsEnabled = enable;

        // 個別
        for (int i = 0; i < m_list.Count; ++i)
        {
            UIListItemEx listItemEx = (UIListItemEx)m_list.GetItem(i);
            ListItem_ItemHorizon item2 = listItemEx.GetComponent<ListItem_ItemHorizon>();

            if (null != item2 &&
                item2.p_type == ListItem_ItemHorizon.Type.Expansion)
            {
                item2.m_buttonSlotFish.controlIsEnabled = enable;
                item2.m_buttonSlotFishConsume.controlIsEnabled = enable;
                item2.m_buttonSlotGeneral.controlIsEnabled = enable;
                item2.m_buttonSlotParts.controlIsEnabled = enable;
            }
        }
    }

    /// <summary>
    /// Calls ListBuild directly rather than ListSelect, so the current tab is rebuilt even though
    /// its type has not changed, and then the full markers are refreshed.
    /// </summary>
    public void ListUpdate()
    {
        ListBuild(m_listType);
        ListUpdateFull();
    }

    /// <summary>
    /// Maps a tab to its bag. TICKET and NONE have no bag and return false, which also keeps the
    /// expansion row off those lists.
    /// </summary>
    public bool CanExtendSlot(LIST type)
    {
        NetUser.BAG bag;

        if (type == LIST.FISH)
        {
            bag = NetUser.BAG.FISHBAGTYPE_FISHBAG;
        }
        else if (type == LIST.FISH_CONSUME)
        {
            bag = NetUser.BAG.FISHBAGTYPE_FISHCONSUMEBAG;
        }
        else if (type == LIST.GENERAL)
        {
            bag = NetUser.BAG.FISHBAGTYPE_GENERALBAG;
        }
        else if (type == LIST.PARTS)
        {
            bag = NetUser.BAG.FISHBAGTYPE_PARTSBAG;
        }
        else
        {
            return false;
        }

        return m_user.CanExtendSlot(bag);
    }

    protected void ListUpdateFull()
    {
        // Hide(false) shows a sprite and Hide(true) hides it.
        if (m_mode == Mode.Gift)
        {
            m_imageFishFull.Hide(true);
            m_imageFishConsumeFull.Hide(true);
            m_imageGeneralFull.Hide(true);
            m_imagePartsFull.Hide(true);
        }
        else
        {
            if (m_user.CheckFull_FishBag())
            {
                m_imageFishFull.Hide(false);
            }
            else
            {
                m_imageFishFull.Hide(true);
            }

            if (m_user.CheckFull_FishConsumeBag())
            {
                m_imageFishConsumeFull.Hide(false);
            }
            else
            {
                m_imageFishConsumeFull.Hide(true);
            }

            if (m_user.CheckFull_GeneralBag())
            {
                m_imageGeneralFull.Hide(false);
            }
            else
            {
                m_imageGeneralFull.Hide(true);
            }

            if (m_user.CheckFull_PartsBag())
            {
                m_imagePartsFull.Hide(false);
            }
            else
            {
                m_imagePartsFull.Hide(true);
            }
        }
    }

    protected void ListBuild(LIST type)
    {
        // A build still marked active is stopped first. StopAllCoroutines halts every coroutine on
        // this component, and the loading popup that build showed is hidden.
        if (m_listBuild_Horizon_act)
        {
            ListBuild_Horizon_Stop();
        }

        if (type == LIST.FISH)
        {
            StartCoroutine(ListBuild_Coroutine(m_user.m_itemListFish, type));
        }
        else if (type == LIST.FISH_CONSUME)
        {
            StartCoroutine(ListBuild_Coroutine(m_user.m_itemListFishConsume, type));
        }
        else if (type == LIST.GENERAL)
        {
            StartCoroutine(ListBuild_Coroutine(m_user.m_itemListGeneral, type));
        }
        else if (type == LIST.PARTS)
        {
            StartCoroutine(ListBuild_Coroutine(m_user.m_itemListParts, type));
        }
        else if (type == LIST.TICKET)
        {
            StartCoroutine(ListBuild_Ticket());
        }
    }

    private void ListBuild_Horizon_Stop()
    {
        SceneUtility.HidePopupLoading();

        m_listBuild_Horizon_act = false;
        StopAllCoroutines();
    }

    /// <summary>
    /// Rebuilds a bag tab. The row count follows the bag size, not the item count: with a size of
    /// 10 and 4 items, 4 item rows and 6 empty rows are added, plus one expansion row if the bag
    /// can still grow.
    /// </summary>
    private IEnumerator ListBuild_Coroutine(List<GameItem> listItem, LIST type)
    {
        ShowPopupLoading();

        // The one-frame wait lets the loading popup be drawn before the list is cleared and
        // refilled in a single pass.
        yield return (null);

        m_listBuild_Horizon_act = true;

        m_list.ClearList(true);
        m_list.m_prefabItem = m_prefabHorizon;

        // Any other type keeps slotCount at 0, so the list gets no slot rows.
        int slotCount = 0;
        if (type == LIST.FISH)
        {
            slotCount = m_user.m_userInfo.nFishBagSize;
        }
        else if (type == LIST.FISH_CONSUME)
        {
            slotCount = m_user.m_userInfo.nFishItemBagSize;
        }
        else if (type == LIST.GENERAL)
        {
            slotCount = m_user.m_userInfo.nGeneralBagSize;
        }
        else if (type == LIST.PARTS)
        {
            slotCount = m_user.m_userInfo.nPartsBagSize;
        }

        // Items at indices at or past slotCount get no row.
        for (int i = 0; i < slotCount; ++i)
        {
            if (i < listItem.Count)
            {
                GameItem gi = listItem[i];

                // In Gift mode, items whose master usage equals 5 and whose kind is rod, float,
                // line or bait are skipped without adding an empty row, so the list loses one row
                // per skip. For example, size 10 with 4 items and one skipped gives 3 item rows
                // and 6 empty rows.
                if (m_mode == Mode.Gift &&
                    gi.m_itemMaster.nItemUsage == 5 &&
                    (ItemData.GetKind(gi.GetID()) == ITEM_KIND.ROD ||
                     ItemData.GetKind(gi.GetID()) == ITEM_KIND.FLOAT ||
                     ItemData.GetKind(gi.GetID()) == ITEM_KIND.LINE ||
                     ItemData.GetKind(gi.GetID()) == ITEM_KIND.BAIT))
                {
                    continue;
                }

                DataItemHorizon data = new DataItemHorizon();
                data.m_itemMaster = gi.m_itemMaster;
                data.m_item = gi.m_item;
                data.m_user = m_user;
                data.m_cash = false;
                data.m_data = gi;
                data.m_discount = null;
                data.m_gift = (Mode.Gift == m_mode);
                data.m_iconCache = null;

                m_list.AddItem(data);
            }
            else
            {
                // Empty slot rows have null item, master, user and data; only the gift flag is
                // set.
                DataItemHorizon data = new DataItemHorizon();
                data.m_itemMaster = null;
                data.m_item = null;
                data.m_user = null;
                data.m_cash = false;
                data.m_data = null;
                data.m_discount = null;
                data.m_gift = (Mode.Gift == m_mode);
                data.m_iconCache = null;

                m_list.AddItem(data);
            }
        }

        if (CanExtendSlot(type))
        {
            DataItemExpansion data = new DataItemExpansion();
            data.m_recv = this;
            data.m_type = type;
            m_list.AddItem(data);
        }

        // Restores the preset scroll position, then clears it so later builds start from the top.
        m_list.ScrollListTo(m_listScrollPos);
        m_listScrollPos = 0;

        // Reapplies the list's current enabled state so that, while the list is disabled, the
        // buttons of the freshly added expansion row are disabled too.
        ListEnable(m_list.controlIsEnabled);

        m_listBuild_Horizon_act = false;

        SceneUtility.HidePopupLoading();

        TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_MYBAG_SHOW);
    }

    /// <summary>
    /// Builds the ticket tab. It adds one competition row when a ticket is held and a competition
    /// is open, then one row for each special map that has a ticket and has not expired. There are
    /// no empty rows and no expansion row, and the scroll preset is left untouched.
    /// </summary>
    private IEnumerator ListBuild_Ticket()
    {
        ShowPopupLoading();

        yield return (null);

        m_list.ClearList(true);
        m_list.m_prefabItem = m_prefabTicket;

        _FISHING_FishingCompetitionMastInfo fcmi = CompetitionData.GetOpened();
        if (CompetitionData.HasTicket() &&
            fcmi != null)
        {
            DataItemCompetition data = new DataItemCompetition();
            data.m_fcmi = fcmi;
            m_list.AddItem(data);
        }

        foreach(CYLERIX_FISHING_SpecialMapInfo smi in WorldMapData.m_specialMap)
        {
            if (smi.bTicket && smi.bExpired == false)
            {
                DataItemSpecial data = new DataItemSpecial();
                data.m_smi = smi;
                m_list.AddItem(data);
            }
        }

        SceneUtility.HidePopupLoading();

        TutorialManager.TouchPoint(TUTORIAL_TOUCH_POINT.QUEST_MYBAG_SHOW);
    }

    // アップグレードで受信
    public override bool OnNetUpgradeItemInfo(CYLERIX_FISHING_UpgradeItemInfoToC msg)
    {
        // This is the reply to Send_UpgradeItemInfo. The slot-expansion popup takes the bag type,
        // the game-money and cash prices and the added slot count from the message, and the list
        // stays disabled while that popup is open.
        SceneUtility.HidePopupLoading();

        // 満帆拡張ポップアップ
        PopupItemOKCancel.GetInstance().ShowModalSlot(this.transform, this, null, msg.nType, msg.llChargeGameMoney, msg.llChargeCashMoney, msg.nAddSlotCnt);
        ListEnable(false);

        return (false);
    }

    // 満帆拡張で受信
    public override bool OnNetUpgradeItem(CYLERIX_FISHING_UpgradeItemToC msg)
    {
        // Reply to the expansion purchase; SceneUtility.Upgrade applies the result with this pack
        // as the receiver.
        SceneUtility.HidePopupLoading();

        // アップグレード処理
        SceneUtility.Upgrade(msg, this.transform, this);

        return (false);
    }

    public override bool OnNetFixItem(CYLERIX_FISHING_FixItemToC msg)
    {
        // Repair replies are acted on only when they carry exactly one item; any other count is
        // ignored. This handler does not hide the loading popup, unlike the other reply handlers.
        if (msg.lstItemList.Count != 1)
        {
            return (false);
        }

        // アイテム修理処理
        SceneUtility.Repair(msg.lstItemList.First.Value, msg.llGameMoney, msg.llCashMoney, this.transform, this);

        return (false);
    }

    public override bool OnNetSaleItemResult(CYLERIX_FISHING_SaleItemResultToC msg)
    {
        SceneUtility.HidePopupLoading();

        // アイテム売却処理
        SceneUtility.Sell(msg.llItemSeq, msg.llSaleGameMoney, msg.nRemainCount, msg.dRefundMoney, this.transform, this);

        return (false);
    }

    public void ShowPopupLoading()
    {
        SceneUtility.ShowPopupLoading(m_slide.GetCamera(), 50f);
    }
}

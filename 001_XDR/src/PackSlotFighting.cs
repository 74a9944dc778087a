/*
 * Drives the in-fishing equipment panel: a singleton UI that shows one slot per equipped item
 * (rod, float, line, bait, clothes, pets and so on) and can slide in and out. Create loads the
 * prefab, Awake finds each slot's child widgets by name, and Setup wires the buttons, fills the
 * slots from the user's equipment and restores the saved open or closed state. Clicks come back
 * through OnInputEx, which opens item popups or forwards popup buttons to SceneUtility. Slot
 * contents are redrawn through UpdateSlot. Network results for repair and sale arrive through the
 * NetFish handler that is registered in Start and removed in OnDestroy.
 */
#define WBERS
using System;
using System.Collections;

using UnityEngine;

using System.IO;

public class PackSlotFighting : MonoBehaviourPack
{
    
    public UIButtonScaleEx m_buttonClose;
    public UIButtonScaleEx m_buttonOpen;

    public GameObject m_root;

    public GameObject[] m_slots;

    public GameObject m_objBgCatch;
    public GameObject m_objBgNormal;

    public SpriteText m_catchInfoText;

    /// <summary>
    /// Per-slot widget arrays, all sized to m_slots.Length in Awake and indexed by the same slot
    /// index used by SlotSet and GetSlotIndex.
    /// </summary>
    protected SimpleSprite[] m_icons;
    protected SpriteText[] m_counts;
    protected SpriteText[] m_enhances;
    protected UIButtonEx[] m_buttons;
    protected PackedSprite[] m_sets;
    protected PackedSprite[] m_gibons;
    protected PackedSprite[] m_mujehans;
    protected PackedSprite[] m_kind;
    protected PackedSprite[] m_warnings;

    protected Camera m_cam;
    protected NetUser m_user;

    /// <summary>
    /// iTween arguments shared by every warning blink: fade to alpha 0 over 0.5 seconds,
    /// ping-ponging forever, until WarningOnOff stops it.
    /// </summary>
    protected Hashtable m_ht;

    // instance
    protected static PackSlotFighting s_instance = null;
    /// <summary>
    /// Static, so the open or closed state is shared by every instance and survives a Destroy and
    /// Create; Setup reloads it from PlayerPrefs anyway.
    /// </summary>
    protected static bool m_show = false;
    public bool Show { get { return m_show; } }

    public static PackSlotFighting instance { get { return s_instance; } }
    public static bool IsExist()
    {
        if (null == s_instance)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Loads and instantiates the panel prefab and overwrites s_instance, so an existing instance
    /// is no longer reachable through instance but is not destroyed here.
    /// </summary>
    public static PackSlotFighting Create(Transform parent)
    {
        UnityEngine.Object obj = Resources.Load("Prefab/Pack/Pack Slot Fighting");
        s_instance = CUtility.Instantiate<PackSlotFighting>(obj);
        s_instance.transform.parent = parent;
        obj = null;

        return s_instance;
    }

    /// <summary>
    /// Setup must run after Create because it needs the camera, input receiver and user that the
    /// plain Create leaves unset.
    /// </summary>
    public static PackSlotFighting Create(Transform parent, Camera cam, UIInputEx recv, NetUser user)
    {
        PackSlotFighting a = PackSlotFighting.Create(parent);

        a.Setup(cam, recv, user);

        return a;
    }

    /// <summary>
    /// Assumes an instance exists; calling it with s_instance null dereferences null.
    /// </summary>
    public static void Destroy()
    {
        GameObject.Destroy(s_instance.gameObject);
        s_instance = null;
    }

    /// <summary>
    /// Clears the singleton only when this object is the current instance, so an older instance
    /// being destroyed after a newer Create does not wipe the newer one.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();

        NetFish.instance.HandlerRemove(this);

        if (null != s_instance && s_instance == this)
        {
            s_instance = null;
        }
    }

    public override void Awake()
    {
        base.Awake();

        // Every widget array is sized to the slot count, so the slot prefab must have as many
        // children as the highest index SlotSet uses plus one (12 for indices 0 to 11).
        m_icons = new SimpleSprite[m_slots.Length];
        m_counts = new SpriteText[m_slots.Length];
        m_enhances = new SpriteText[m_slots.Length];
        m_buttons = new UIButtonEx[m_slots.Length];

        m_sets = new PackedSprite[m_slots.Length];
        m_gibons = new PackedSprite[m_slots.Length];
        m_mujehans = new PackedSprite[m_slots.Length];
        m_kind = new PackedSprite[m_slots.Length];
        m_warnings = new PackedSprite[m_slots.Length];

        m_ht = new Hashtable();
        m_ht["color"] = new Color(1, 1, 1, 0);
        m_ht["time"] = (double)0.5;
        m_ht["delay"] = 0.0f;
        m_ht["looptype"] = iTween.LoopType.pingPong;
        m_ht["easetype"] = iTween.EaseType.easeInSine;

        // Widgets are matched by substring of their object names; the else-if order decides ties,
        // so a name containing both "Count" and "Enhance" is stored only as the count.
        for (int i = 0; i < m_slots.Length; ++i)
        {
            m_icons[i] = m_slots[i].GetComponentInChildren<SimpleSprite>();
            m_buttons[i] = m_slots[i].GetComponentInChildren<UIButtonEx>();

            // Enhance and Kind entries stay null when a slot has no matching child; SlotSet
            // null-checks m_enhances but not m_kind.
            m_enhances[i] = null;

            SpriteText[] sts = m_slots[i].GetComponentsInChildren<SpriteText>();
            foreach (SpriteText t in sts)
            {
                if (t.name.Contains("Count"))
                {
                    m_counts[i] = t;
                }
                else if (t.name.Contains("Enhance"))
                {
                    m_enhances[i] = t;
                }
            }

            m_kind[i] = null;

            PackedSprite[] ss = m_slots[i].GetComponentsInChildren<PackedSprite>();
            foreach (PackedSprite s in ss)
            {
                if (s.name.Contains("Kind"))
                {
                    m_kind[i] = s;
                }
                else if (s.name.Contains("Set"))
                {
                    m_sets[i] = s;
                }
                else if (s.name.Contains("Mujehan"))
                {
                    m_mujehans[i] = s;
                }
                else if (s.name.Contains("Gibon"))
                {
                    m_gibons[i] = s;
                }
                else if (s.name.Contains("Warning"))
                {
                    m_warnings[i] = s;
                }
            }

        }// end of for

        // The catch-info background starts visible and the normal one hidden until ShowCatchInfo
        // switches them.
        m_objBgNormal.SetActiveRecursively(false);
    }

    public override void Start()
    {
        base.Start();

        NetFish.instance.HandlerAdd(this);
    }

    // setup
    public void Setup(Camera cam, UIInputEx recv, NetUser user)
    {
        // Restores the last saved panel state; ShowPanel at the end applies it and writes it back.
        m_show = ShowPanel_Load();

        p_recv = recv;

        // m_slide is not declared in this class, so it comes from the base class; it is the
        // element ShowPanel moves.
        m_slide.SetCamera(cam);
        m_cam = cam;

        m_user = user;

        m_buttonClose.scriptToInvokeEx = this;
        m_buttonOpen.scriptToInvokeEx = this;
        
        // Routes every slot button's clicks to OnInputEx here.
        foreach(UIButtonEx o in m_buttons)
        {
            o.scriptToInvokeEx = this;
        }

        SlotSet();

        ShowPanel(m_show);
    }

    // input
    public override void OnInputEx(GameObject go)
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);


        // Slot buttons end in their index: a space plus digit for 0 to 9, two digits for 10 and
        // 11. A name such as "Slot 11" ends with "11", not " 1", so each check matches exactly one
        // index.
        if (go.name.Contains("Slot")) // if slot button clicked
        {
            ITEM_SLOT slot = ITEM_SLOT.NONE;

            if (go.name.EndsWith(" 0"))
            {
                // Goes through the static instance rather than this, so the slot index is resolved
                // against the current singleton's user.
                slot = instance.SlotIndexToEnum(0);
            }
            else if (go.name.EndsWith(" 1"))
            {
                slot = instance.SlotIndexToEnum(1);
            }
            else if (go.name.EndsWith(" 2"))
            {
                slot = instance.SlotIndexToEnum(2);
            }
            else if (go.name.EndsWith(" 3"))
            {
                slot = instance.SlotIndexToEnum(3);
            }
            else if (go.name.EndsWith(" 4"))
            {
                slot = instance.SlotIndexToEnum(4);
            }
            else if (go.name.EndsWith(" 5"))
            {
                slot = instance.SlotIndexToEnum(5);
            }
            else if (go.name.EndsWith(" 6"))
            {
                slot = instance.SlotIndexToEnum(6);
            }
            else if (go.name.EndsWith(" 7"))
            {
                slot = instance.SlotIndexToEnum(7);
            }
            else if (go.name.EndsWith(" 8"))
            {
                slot = instance.SlotIndexToEnum(8);
            }
            else if (go.name.EndsWith(" 9"))
            {
                slot = instance.SlotIndexToEnum(9);
            }
            else if (go.name.EndsWith("10"))
            {
                slot = instance.SlotIndexToEnum(10);
            }
            else if (go.name.EndsWith("11"))
            {
                slot = instance.SlotIndexToEnum(11);
            }

            // The item is read from GameGlobal.me, not from m_user; the bag popup opens only when
            // that slot holds an item.
            GameItem gi = GameGlobal.me.GetSlot(slot);

            if (null != gi)
            {
                PopupItemMyBag.GetInstance().ShowModal(m_root.transform, this, null, m_cam, gi, false);
            }
        }
        else if (go.name.StartsWith("PSF "))
        {
            if (go.name.EndsWith("Close"))
            {
                ShowPanel(false);
            }
            else if (go.name.EndsWith("Open"))
            {
                ShowPanel(true);
            }
        }
        else if (go.name.StartsWith("PIMB "))
        {
            SceneUtility.OnInputEx_PopupItemMyBag(go, PopupItemMyBag.GetInstance().transform, this, m_cam);
        }
        else if (go.name.StartsWith("PITS "))
        {
            SceneUtility.OnInputEx_PopupItemSell(go, m_root.transform, this, m_cam);
        }
        else if (go.name.StartsWith("PIOC "))
        {
            SceneUtility.OnInputEx_PopupItemOKCancel(go, m_root.transform, this, m_cam);
        }
        else if (go.name.StartsWith("PIS "))
        {
            SceneUtility.OnInputEx_PopupItemStore(go, m_root.transform, this, m_cam);
        }
        else if (go.name.StartsWith("PIOW "))
        {
            SceneUtility.OnInputEx_PopupItemOKWear(go, m_cam);
        }
        else if (go.name.StartsWith("PIO "))
        {
            // OK and Cancel both close the confirmation popup and the bag popup beneath it.
            if (go.name.EndsWith("Cancel"))
            {
                PopupItemOK.DelInstance();
                PopupItemMyBag.DelInstance();
            }
            else if (go.name.EndsWith("OK"))
            {
                PopupItemOK.DelInstance();
                PopupItemMyBag.DelInstance();
            }
        }

        // The base class sees every click after the local handling above.
        base.OnInputEx(go);
    }

    //////////////////////////////////////////////////////////////////////////////////////////////

    public void ShowPanel_Save()
    {
        // Stored as 1 or 0; ShowPanel_Load treats any value other than 1, including the default 0
        // when the key is missing, as closed.
        PlayerPrefs.SetInt("PackSlotFighting.ShowPanel", m_show ? 1 : 0);
    }

    public bool ShowPanel_Load()
    {
        int v = PlayerPrefs.GetInt("PackSlotFighting.ShowPanel", 0);

        return v == 1 ? true : false;
    }

    // show panel
    public void ShowPanel(bool show)
    {
        if (show)
        {
            m_show = true;

            // Open puts the panel at x offset 0; closed slides it to x -296, leaving only the open
            // button visible. Both use y 22.
            m_slide.SetPositionOffset(new Vector2(0, 22));

            m_buttonClose.gameObject.active = true;
            m_buttonOpen.gameObject.active = false;
        }
        else
        {
            m_show = false;

            m_slide.SetPositionOffset(new Vector2(-296, 22));

            m_buttonClose.gameObject.active = false;
            m_buttonOpen.gameObject.active = true;
        }

        // Every change is persisted, so the panel reopens in the same state next time.
        ShowPanel_Save();
    }

    public void UpdateSlot()
    {
        SlotSet();
    }

    /// <summary>
    /// Maps each equipment slot to its fixed panel index; this mapping must match GetSlotIndex and
    /// SlotIndexToEnum.
    /// </summary>
    protected void SlotSet()
    {
        GameItem gi = m_user.GetSlot(ITEM_SLOT.ROD);
        SlotSet(3, gi);

        gi = m_user.GetSlot(ITEM_SLOT.FLOAT);
        SlotSet(4, gi);

        gi = m_user.GetSlot(ITEM_SLOT.LINE);
        SlotSet(6, gi);

        gi = m_user.GetSlot(ITEM_SLOT.BAIT);
        SlotSet(7, gi);

        gi = m_user.GetSlot(ITEM_SLOT.PASTEBAIT);
        SlotSet(8, gi);

        // Index 0 always shows the top or set item. Index 1 normally shows the bottom, but when
        // the top item is a full cloth set, index 1 shows the same set item instead of the bottom.
        gi = m_user.GetSlot(ITEM_SLOT.CLOTH_TOP_SET);
        SlotSet(0, gi);
        if (null != gi)
        {
            // An equipped top item with no master data is logged with its ids and then treated as
            // a non-set, so index 1 falls back to the bottom slot.
            if (null == gi.m_itemMaster)
            {
                if (null != gi.m_item)
                {
                    WBERS.Log("PackSlotFighting.SlotSet(), null=gi.m_itemMaster, " + ItemData.m_nVersion + ", " + gi.m_item.llItemSeq + ", " + gi.m_item.llItemId + ", " + GameGlobal.me.m_user._number);
                }
                else
                {
                    WBERS.Log("PackSlotFighting.SlotSet(), null=gi.m_itemMaster, null=gi.m_item, " + ItemData.m_nVersion + ", " + GameGlobal.me.m_user._number);
                }
                gi = m_user.GetSlot(ITEM_SLOT.CLOTH_BOTTOM);
            }
            else
            {
                if (!ItemData.IsClothSet(gi.m_itemMaster.llItemId))
                {
                    gi = m_user.GetSlot(ITEM_SLOT.CLOTH_BOTTOM);
                }

            }
        }
        else
        {
            gi = m_user.GetSlot(ITEM_SLOT.CLOTH_BOTTOM);
        }
        SlotSet(1, gi);

        gi = m_user.GetSlot(ITEM_SLOT.HAIR);
        SlotSet(2, gi);

        gi = m_user.GetSlot(ITEM_SLOT.ACCESSORY);
        SlotSet(5, gi);

        gi = m_user.GetSlot(ITEM_SLOT.PET_1);
        SlotSet(9, gi);

        gi = m_user.GetSlot(ITEM_SLOT.PET_2);
        SlotSet(10, gi);

        gi = m_user.GetSlot(ITEM_SLOT.SUPPLEMENT);
        SlotSet(11, gi);
    }

    /// <summary>
    /// A null GameItem is drawn as an empty slot.
    /// </summary>
    public void SlotSet(int index, GameItem gi)
    {
        if (null == gi)
        {
            SlotSet(index, null, null);
            return;
        }

        SlotSet(index, gi.m_itemMaster, gi.m_item);
    }

    /// <summary>
    /// A null master means the slot is empty; item may be null even when master is not, and then
    /// the enhance text is cleared.
    /// </summary>
    public void SlotSet(int index, _FISHING_ITEM_MAST master, _FISHING_ITEM item)
    {
        if (null == master)
        {
            // Empty slot: hide the icon, clear the texts, hide the set, gibon and mujehan markers,
            // and show the Kind placeholder sprite.
            m_icons[index].gameObject.active = false;
            m_counts[index].Text = string.Empty;
            m_buttons[index].controlIsEnabled = true;
            if (null != m_enhances[index])
            {
                m_enhances[index].Text = string.Empty;
            }

            m_kind[index].gameObject.active = true;
            m_icons[index].gameObject.active = false;

            m_sets[index].gameObject.active = false;
            m_gibons[index].gameObject.active = false;
            m_mujehans[index].gameObject.active = false;

            // Indices 3, 4, 6 and 7 are rod, float, line and bait; leaving one of these empty
            // turns its warning on. Every other empty slot, including paste bait at index 8, has
            // its warning turned off.
            if (index == 3 || index == 4 || index == 6 || index == 7)
            {
                WarningOnOff(index, true);
            }
            else
            {
                WarningOnOff(index, false);
            }
        }
        else
        {
            m_icons[index].gameObject.active = true;

            m_buttons[index].controlIsEnabled = true;

            m_kind[index].gameObject.active = false;

            if (null != m_enhances[index])
            {
                if (null == item)
                {
                    m_enhances[index].Text = string.Empty;
                }
                else
                {
                    SceneUtility.PrintEnhancingLevel(m_enhances[index], item);
                }
            }

            SceneUtility.PrintItemCount(master, item, m_counts[index], m_gibons[index], m_mujehans[index]);

            m_icons[index].Hide(false);

            // If the item's own icon cannot be set, the generic "Icon/Item/no_item" texture is
            // used; if that also fails to load, the icon is hidden rather than left with a stale
            // texture.
            bool br = CUtility.SetIconItemTexture(m_icons[index], master.str2dImgName);
            if (br == false)
            {
                Texture2D tex = CUtility.Texture2D_Load("Icon/Item/no_item");
                if (null != tex)
                {
                    CUtility.SetTexture(m_icons[index], tex);
                }
                else
                {
                    m_icons[index].Hide(true);
                }
            }

            // The set marker shows only when the user owns the full set this item's set value
            // belongs to.
            if (GameGlobal.me.HasFullSet(ItemData.GetSetValue(master)))
            {
                m_sets[index].gameObject.active = true;
            }
            else
            {
                m_sets[index].gameObject.active = false;
            }

            if (index == 3 || index == 4 || index == 6 || index == 7)
            {
                // When an item uses a count and that count is empty, neither branch runs, so the
                // warning keeps whatever state it already had. Otherwise an empty HP turns the
                // warning on, and anything else turns it off.
                if (ItemData.HasCount(master) && ItemData.IsEmptyCount(item))
                {
                    // nothing
                }
                else if (ItemData.HasHP(master) && ItemData.IsEmptyHP(item))
                {
                    WarningOnOff(index, true);
                }
                else
                {
                    WarningOnOff(index, false);
                }
            }
            else
            {
                if (ItemData.HasCount(master) && ItemData.IsEmptyCount(item))
                {
                    // nothing
                }
                else if (ItemData.HasHP(master) && ItemData.IsEmptyHP(item))
                {
                    WarningOnOff(index, true);
                }
                else
                {
                    WarningOnOff(index, false);
                }
            }
        }
    }

    /// <summary>
    /// Stops at the first visible warning: opens the panel, asks GUIManager (if present) to show
    /// its fighting-slot warning, and returns true. Returns false when every warning is hidden.
    /// </summary>
    public bool CheckSlotWarning()
    {
        foreach (PackedSprite s in m_warnings)
        {
            if (!s.IsHidden())
            {
                ShowPanel(true);

                if (null != GUIManager.GetInstance())
                {
                    GUIManager.GetInstance().FightingSlotWarn();
                }

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Converts the slot to a panel index through GetSlotIndex; a slot with no panel index gives
    /// -1.
    /// </summary>
    public void WarningOnOff(ITEM_SLOT slot, bool show)
    {
        int index = GetSlotIndex(slot);
        WarningOnOff(index, show);
    }

    public void WarningOnOff(int index, bool show)
    {
        if (show)
        {
            m_warnings[index].Hide(false);
            // Starts the looping fade from m_ht; hiding stops the tween on that object so it does
            // not keep running while hidden.
            iTween.ColorTo(m_warnings[index].gameObject, m_ht);
        }
        else
        {
            m_warnings[index].Hide(true);
            iTween.Stop(m_warnings[index].gameObject);
        }
    }

    /// <summary>
    /// Resolves an id to its equipment slot through GameGlobal.me, then to a panel index.
    /// </summary>
    public int GetSlotIndex(long id)
    {
        ITEM_SLOT slot = GameGlobal.me.GetSlot2Go(id);
        return GetSlotIndex(slot);
    }

    /// <summary>
    /// Inverse of the SlotSet layout; returns -1 for any slot without a panel position, such as
    /// NONE.
    /// </summary>
    public int GetSlotIndex(ITEM_SLOT slot)
    {
        if (slot == ITEM_SLOT.ROD)
        {
            return 3;
        }
        else if (slot == ITEM_SLOT.FLOAT)
        {
            return 4;
        }
        else if (slot == ITEM_SLOT.LINE)
        {
            return 6;
        }
        else if (slot == ITEM_SLOT.BAIT)
        {
            return 7;
        }
        else if (slot == ITEM_SLOT.PASTEBAIT)
        {
            return 8;
        }
        else if (slot == ITEM_SLOT.HAIR)
        {
            return 2;
        }
        else if (slot == ITEM_SLOT.ACCESSORY)
        {
            return 5;
        }
        else if (slot == ITEM_SLOT.CLOTH_TOP_SET)
        {
            return 0;
        }
        else if (slot == ITEM_SLOT.CLOTH_BOTTOM)
        {
            return 1;
        }
        else if (slot == ITEM_SLOT.PET_1)
        {
            return 9;
        }
        else if (slot == ITEM_SLOT.PET_2)
        {
            return 10;
        }
        else if (slot == ITEM_SLOT.SUPPLEMENT)
        {
            return 11;
        }

        return -1;
    }

    /// <summary>
    /// Index 1 is the only position whose slot depends on what is worn: with a cloth set in the top
    /// slot it maps back to CLOTH_TOP_SET, otherwise to CLOTH_BOTTOM, matching what SlotSet drew
    /// there. Unknown indices give NONE.
    /// </summary>
    public ITEM_SLOT SlotIndexToEnum(int index)
    {
        if (index == 0)
        {
            return ITEM_SLOT.CLOTH_TOP_SET;
        }
        else if (index == 2)
        {
            return ITEM_SLOT.HAIR;
        }
        else if (index == 3)
        {
            return ITEM_SLOT.ROD;
        }
        else if (index == 4)
        {
            return ITEM_SLOT.FLOAT;
        }
        else if (index == 5)
        {
            return ITEM_SLOT.ACCESSORY;
        }
        else if (index == 6)
        {
            return ITEM_SLOT.LINE;
        }
        else if (index == 7)
        {
            return ITEM_SLOT.BAIT;
        }
        else if (index == 8)
        {
            return ITEM_SLOT.PASTEBAIT;
        }
        else if (index == 9)
        {
            return ITEM_SLOT.PET_1;
        }
        else if (index == 10)
        {
            return ITEM_SLOT.PET_2;
        }
        else if (index == 11)
        {
            return ITEM_SLOT.SUPPLEMENT;
        }
        else if (index == 1)
        {
            GameItem gi = m_user.GetSlot(ITEM_SLOT.CLOTH_TOP_SET);

            if (null != gi && null != gi.m_itemMaster && ItemData.IsClothSet(gi.m_itemMaster.llItemId))
            {
                return ITEM_SLOT.CLOTH_TOP_SET;
            }

            return ITEM_SLOT.CLOTH_BOTTOM;
        }

        return ITEM_SLOT.NONE;
    }



    public override bool OnNetFixItem(CYLERIX_FISHING_FixItemToC msg)
    {
        // Only a single-item repair result is handled; any other count is ignored. Both paths
        // return false.
        if (msg.lstItemList.Count != 1)
        {
            return false;
        }

        SceneUtility.Repair(msg.lstItemList.First.Value, msg.llGameMoney, msg.llCashMoney, transform, this);

        return false;
    }

    public override bool OnNetSaleItemResult(CYLERIX_FISHING_SaleItemResultToC msg)
    {
        // Clears the loading popup before SceneUtility.Sell applies the sale result.
        SceneUtility.HidePopupLoading();

        SceneUtility.Sell(msg.llItemSeq, msg.llSaleGameMoney, msg.nRemainCount, msg.dRefundMoney, transform, this);

        return false;
    }


    public void SetCatchInfo(int nCatch, int nTotal)
    {
        // Colour values are concatenated into the text; this relies on SpriteText reading the
        // embedded colour strings, so the label is drawn in light blue and the numbers in white.
        // For example, nCatch 3 and nTotal 10 give "Caught 3/10 Fish".
        Color colorInfoText = new Color(0.5176471f, 0.88235295f, 1, 1);
        m_catchInfoText.Text = colorInfoText + "Caught " + Color.white + nCatch + "/" + nTotal + " Fish";
    }

    /// <summary>
    /// Switches between the two backgrounds, always deactivating one before activating the other so
    /// only one is visible.
    /// </summary>
    public void ShowCatchInfo(bool show)
    {
        if (show)
        {
            m_objBgNormal.SetActiveRecursively(false);
            m_objBgCatch.SetActiveRecursively(true);
        }
        else
        {
            m_objBgCatch.SetActiveRecursively(false);
            m_objBgNormal.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// Does nothing while a competition is active (a non-zero competition id) or while the point
    /// collection popup already exists.
    /// </summary>
    void OnButtonPointBook()
    {
        if (GameState.m_nCompetitionId != 0)
        {
            return;
        }

        if (false == PopupPointCollection.IsExist())
        {
            // Shows a loading popup on the GUI camera, then opens the collection popup for the
            // currently selected fishery point.
            PopupLoading.Create(GUIManager.GetInstance().m_GUICamera, GUIManager.GetInstance().transform, 100.0f);

            _FISHING_FisheryPointMastInfo ffpmiTemp = RegionData.GetFisheryPoint(GameState.m_selectedFisheryPoint);

            PopupPointCollection.GetInstance().ShowModal(GUIManager.GetInstance().transform, GUIManager.GetInstance().m_GUICamera, ffpmiTemp);

            // Resets only the popup's local z to 0 and keeps its x and y.
            PopupPointCollection.GetInstance().transform.localPosition = new Vector3(PopupPointCollection.GetInstance().transform.localPosition.x, PopupPointCollection.GetInstance().transform.localPosition.y, 0);
        }
    }
}

using System;

public class PackSlot : MonoBehaviourPack
{
    protected static PackSlot s_instance = null;

    public enum PLACE
    {
        NONE = 0,
        UP,
        DOWN
    }

    public enum TYPE
    {
        NONE = 0,
        FISH,
        GENERAL,
        BUDDY
    }

    public const int WIDTH = 348;
    public const int HEIGHT = 304;

    protected PackSlot.TYPE m_type;
    protected PackSlot.PLACE m_place;
    public UnityEngine.GameObject[] m_slots;
    protected SimpleSprite[] m_icons;
    protected SpriteText[] m_counts;
    protected SpriteText[] m_enhances;
    protected UIButtonEx[] m_buttons;
    protected PackedSprite[] m_requires;
    protected PackedSprite[] m_sets;
    protected PackedSprite[] m_gibons;
    protected PackedSprite[] m_mujehans;
    protected PackedSprite[] m_emptyFish;
    protected PackedSprite[] m_emptyGeneral;
    protected PackedSprite[] m_emptyBuddy;

    protected NetUser m_user;

    // Accessor ---------------------------------------------------------------
    public PackSlot.TYPE Type
    {
        get
        {
            return m_type;
        }
    }

    public static PackSlot instance
    {
        get
        {
            return s_instance;
        }
    }

    // Static Method ----------------------------------------------------------
    public static bool IsExist()
    {
        if (null == s_instance)
        {
            return false;
        }
        return true;
    }

    public static PackSlot Create(UnityEngine.Transform parent)
    {
        UnityEngine.Object obj =
            UnityEngine.Resources.Load("Prefab/Pack/Pack Slot");
        s_instance = CUtility.Instantiate<PackSlot>(obj);
        s_instance.transform.parent = parent;
        obj = null;
        return s_instance;
    }

    public static PackSlot Create(
        UnityEngine.Transform parent,
        UnityEngine.Camera cam,
        UIInputEx recv,
        NetUser user,
        PackSlot.TYPE type
    )
    {
        PackSlot instance = PackSlot.Create(parent);
        instance.Setup(cam, recv, user, type);
        return instance;
    }

    public static void Destroy()
    {
        if (null != s_instance)
        {
            UnityEngine.Object.Destroy(s_instance.gameObject);
            s_instance = null;
        }
    }

    // Method -----------------------------------------------------------------
    public override void Start()
    {
        base.Start();

        UnityEngine.Vector2 cameraSize = m_slide.GetCameraSize();
        float px = (cameraSize.x - 604.0f) / (cameraSize.x * 2.0f);
        m_slide.SetPositionAlign(new UnityEngine.Vector2(px, m_slide.m_position.y));
        m_slide.SetPositionOffset(new UnityEngine.Vector2(-174, m_slide.m_positionOffset.y));
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        if (null != s_instance)
        {
            if (s_instance == this)
            {
                s_instance = null;
            }
        }
    }

    public override void Awake()
    {
        base.Awake();

        m_icons = new SimpleSprite[m_slots.Length];
        m_counts = new SpriteText[m_slots.Length];
        m_enhances = new SpriteText[m_slots.Length];
        m_buttons = new UIButtonEx[m_slots.Length];
        m_requires = new PackedSprite[m_slots.Length];
        m_sets = new PackedSprite[m_slots.Length];
        m_gibons = new PackedSprite[m_slots.Length];
        m_mujehans = new PackedSprite[m_slots.Length];
        m_emptyFish = new PackedSprite[m_slots.Length];
        m_emptyGeneral = new PackedSprite[m_slots.Length];
        m_emptyBuddy = new PackedSprite[m_slots.Length];

        for (int i = 0; i < m_slots.Length; ++i)
        {
            m_icons[i] = m_slots[i].GetComponentInChildren<SimpleSprite>();
            m_buttons[i] = m_slots[i].GetComponentInChildren<UIButtonEx>();
            m_enhances[i] = null;
            SpriteText[] sprite_text_list = m_slots[i].GetComponentsInChildren<SpriteText>();
            foreach (SpriteText sprite_text in sprite_text_list)
            {
                if (sprite_text.name.Contains("Count"))
                {
                    m_counts[i] = sprite_text;
                }
                else if (sprite_text.name.Contains("Enhance"))
                {
                    m_enhances[i] = sprite_text;
                }
            }
            m_emptyFish[i] = null;
            m_emptyGeneral[i] = null;
            m_emptyBuddy[i] = null;
            PackedSprite[] packed_sprite_list = m_slots[i].GetComponentsInChildren<PackedSprite>();
            foreach (PackedSprite packed_sprite in packed_sprite_list)
            {
                if (packed_sprite.name.Contains("Fish"))
                {
                    m_emptyFish[i] = packed_sprite;
                }
                else if (packed_sprite.name.Contains("General"))
                {
                    m_emptyGeneral[i] = packed_sprite;
                }
                else if (packed_sprite.name.Contains("Require"))
                {
                    m_requires[i] = packed_sprite;
                }
                else if (packed_sprite.name.Contains("Set"))
                {
                    m_sets[i] = packed_sprite;
                }
                else if (packed_sprite.name.Contains("Mujehan"))
                {
                    m_mujehans[i] = packed_sprite;
                }
                else if (packed_sprite.name.Contains("Gibon"))
                {
                    m_gibons[i] = packed_sprite;
                }
                else if (packed_sprite.name.Contains("Buddy"))
                {
                    m_emptyBuddy[i] = packed_sprite;
                }
            }
        }
    }

    public void Setup(
        UnityEngine.Camera cam,
        UIInputEx recv,
        NetUser user,
        PackSlot.TYPE type
    )
    {
        p_recv = recv;
        m_slide.SetCamera(cam);
        m_user = user;

        foreach (UIButtonEx button in m_buttons)
        {
            button.scriptToInvokeEx = this;
        }

        SlotSelect(type);

        if (PackLevel.IsExist())
        {
            if (PackLevel.ShowPanel_Load())
            {
                SetPlace(PackSlot.PLACE.UP);
            }
            else
            {
                SetPlace(PackSlot.PLACE.DOWN);
            }
        }
        else
        {
            SetPlace(PackSlot.PLACE.UP);
        }

    }

    public override void OnInputEx(UnityEngine.GameObject go)
    {
        SoundManager.GetInstance().Play("fish_button", false, false, false);
        ITEM_SLOT slot = ITEM_SLOT.NONE;
        if (go.name.EndsWith("0"))
        {
            slot = instance.SlotIndexToEnum(0);
        }
        else if (go.name.EndsWith("1"))
        {
            slot = instance.SlotIndexToEnum(1);
        }
        else if (go.name.EndsWith("2"))
        {
            slot = instance.SlotIndexToEnum(2);
        }
        else if (go.name.EndsWith("3"))
        {
            slot = instance.SlotIndexToEnum(3);
        }
        else if (go.name.EndsWith("4"))
        {
            slot = instance.SlotIndexToEnum(4);
        }
        else if (go.name.EndsWith("5"))
        {
            slot = instance.SlotIndexToEnum(5);
        }
#if USE_CONSOLELOG
        else
        {
            UnityEngine.Debug.LogError(
                "Assertion, PackSlot.OnInputEx(), Unknown Object, " + go.name);
        }
#endif
        GameItem gi = m_user.GetSlot(slot);
        if (null != gi)
        {
            if (PackMyBag.IsExist())
            {
                PackMyBag.instance.PopupHideAll();
                PackMyBag.instance.ShowPopupItemMyBag(gi); 
            }
            else if (PackStore.IsExist())
            {
                PackStore.instance.PopupHideAll();
                PackStore.instance.ShowPopupItemMyBag(gi);
            }
            else if (PackBuddyHome.IsExist())
            {
                PopupItemMyBag.GetInstance().ShowModal(
                    transform, m_recv, null, m_slide.GetCamera(), gi, false);
            }
        }
        else
        {
            if (PackMyBag.IsExist())
            {
                PackMyBag.instance.PopupHideAll();
                PackMyBag.instance.ListEnable(true);
                if (ItemData.IsTypeFish(slot))
                {
                    PackMyBag.instance.ListSelect(PackMyBag.LIST.FISH);
                }
                else if (ItemData.IsTypeFishConsume(slot))
                {
                    PackMyBag.instance.ListSelect(PackMyBag.LIST.FISH_CONSUME);
                }
                else if (ItemData.IsTypeGeneral(slot))
                {
                    PackMyBag.instance.ListSelect(PackMyBag.LIST.GENERAL);
                }
#if USE_CONSOLELOG
                else
                {
                    UnityEngine.Debug.LogError(
                        "Assertion, PackSlot.OnInputEx(), Unknown Item Type, "
                        + slot
                    );
                }
#endif
            }
            else if (PackStore.IsExist())
            {
                PackStore.instance.PopupHideAll();
                PackStore.instance.ListEnable(true);
                if (ITEM_SLOT.ROD == slot)
                {
                    PackStore.instance.ListSelect(PackStore.LIST.ROD);
                }
                else if (ITEM_SLOT.FLOAT == slot)
                {
                    PackStore.instance.ListSelect(PackStore.LIST.FLOAT);
                }
                else if (ITEM_SLOT.LINE == slot
                    || ITEM_SLOT.BAIT == slot
                    || ITEM_SLOT.PASTEBAIT == slot
                    || ITEM_SLOT.SUPPLEMENT == slot
                )
                {
                    PackStore.instance.ListSelect(PackStore.LIST.CONSUME);
                }
                else if (ITEM_SLOT.CLOTH_BOTTOM == slot
                    || ITEM_SLOT.CLOTH_TOP_SET == slot
                    || ITEM_SLOT.HAIR == slot
                )
                {
                    PackStore.instance.ListSelect(PackStore.LIST.CLOTH_HAIR);
                }
                else if (ITEM_SLOT.ACCESSORY == slot
                    || ITEM_SLOT.PET_1 == slot
                    || ITEM_SLOT.PET_2 == slot
                )
                {
                    PackStore.instance.ListSelect(PackStore.LIST.ACC_PET);
                }
#if USE_CONSOLELOG
                else
                {
                    UnityEngine.Debug.LogError(
                        "Assertion, PackSlot.OnInputEx(), Unknown Item Type, "
                        + slot
                    );
                }
#endif
            }
        }
        base.OnInputEx(go);
    }

    public void SetPlace(PackSlot.PLACE place)
    {
        if (PLACE.UP == place)
        {
            m_slide.SetPositionOffset(
                new UnityEngine.Vector2(m_slide.m_positionOffset.x, 0.0f));
        }
        else if (PLACE.DOWN == place)
        {
            m_slide.SetPositionOffset(
                new UnityEngine.Vector2(m_slide.m_positionOffset.x, -226.0f));
        }
#if USE_CONSOLELOG
        else
        {
            UnityEngine.Debug.LogError(
                "Assertion, PackSlot.SetPlace(), Unknown Place, " + place);
        }
#endif
        m_place = place;
    }

    public void SlotSelect(PackSlot.TYPE type)
    {
        m_type = type;
        if (PackSlot.TYPE.FISH == type)
        {
            m_slots[0].gameObject.SetActiveRecursively(true);
            m_slots[1].gameObject.SetActiveRecursively(true);
            m_slots[2].gameObject.SetActiveRecursively(true);
            m_slots[3].gameObject.SetActiveRecursively(true);
            m_slots[4].gameObject.SetActiveRecursively(true);
            m_slots[5].gameObject.SetActiveRecursively(true);
        }
        else if (PackSlot.TYPE.BUDDY == type)
        {
            m_slots[0].gameObject.SetActiveRecursively(true);
            m_slots[1].gameObject.SetActiveRecursively(true);
            m_slots[2].gameObject.SetActiveRecursively(true);
            m_slots[3].gameObject.SetActiveRecursively(true);
            m_slots[4].gameObject.SetActiveRecursively(false);
            m_slots[5].gameObject.SetActiveRecursively(true);
            m_requires[0].gameObject.active = false;
            m_requires[1].gameObject.active = false;
            m_requires[2].gameObject.active = false;
            m_requires[3].gameObject.active = false;
        }
        else if (PackSlot.TYPE.GENERAL == type)
        {
            m_slots[0].gameObject.SetActiveRecursively(true);
            m_slots[1].gameObject.SetActiveRecursively(true);
            m_slots[2].gameObject.SetActiveRecursively(true);
            m_slots[3].gameObject.SetActiveRecursively(true);
            m_slots[4].gameObject.SetActiveRecursively(true);
            m_slots[5].gameObject.SetActiveRecursively(true);
            m_requires[0].gameObject.active = false;
            m_requires[1].gameObject.active = false;
            m_requires[2].gameObject.active = false;
            m_requires[3].gameObject.active = false;
        }
#if USE_CONSOLELOG
        else
        {
            UnityEngine.Debug.LogError(
                "Assertion, PackSlot.SlotSelect(), Unknown Type, " + type
            );
        }
#endif
        SlotSet(type);
    }

    public void UpdateSlot()
    {
        SlotSet(m_type);
    }

    /// <summary>
    /// 미리보기는 _FISHING_ITEM_MAST만을 받으므로
    /// 이 _FISHING_ITEM_MAST의 타입을 보고 GameItem으로 추정된 데이터를 생성하여
    /// 현재의 편집중인 NetUser로 미리보기를 하도록 한다.
    /// </summary>
    /// <param name="preview">미리보기용 _FISHING_ITEM_MAST</param>
    public void UpdateSlotPreview(
        _FISHING_ITEM_MAST preview)
    {
        NetUser net_user = new NetUser();
        for (int i = 0; i < m_user.m_itemSlot.Length; ++i)
        {
            net_user.m_itemSlot[i] = m_user.m_itemSlot[i];
        }
        GameItem gi = new GameItem();
        gi.m_item = null;
        gi.m_itemMaster = preview;
        if (true == ItemData.IsCloth(preview.llItemId))
        {
            if (true == ItemData.IsKindSet(preview.llItemId))
            {
                net_user.m_itemSlot[9] = null;
                net_user.m_itemSlot[11] = null;
            }
            else
            {
                GameItem earlier_slot = net_user.m_itemSlot[9];
                if (null != earlier_slot
                        && true == ItemData.IsClothSet(earlier_slot.GetID()))
                {
                    net_user.m_itemSlot[9] = null;
                    net_user.m_itemSlot[11] = null;
                }
            }
        }
        ITEM_SLOT slot = GameGlobal.me.GetSlot2Go(preview.llItemId);
        net_user.m_itemSlot[(int)slot] = gi;
        if (true == ItemData.IsKindSet(preview.llItemId))
        {
            net_user.m_itemSlot[11] = null;
        }
        NetUser stored_user = m_user;
        m_user = net_user;
        SlotSet(m_type);
        m_user = stored_user;
    }

    public void Hide()
    {
        if (true == gameObject.active)
        {
            gameObject.SetActiveRecursively(false);
        }
        m_type = PackSlot.TYPE.NONE;
    }

    public void Show(PackSlot.TYPE type)
    {
        if (false == gameObject.active)
        {
            gameObject.SetActiveRecursively(true);
        }
        SlotSelect(type);
    }

    protected void SlotSet(PackSlot.TYPE type)
    {
        if (PackSlot.TYPE.FISH == type)
        {
            GameItem gi;
            gi = m_user.GetSlot(ITEM_SLOT.ROD);
            SlotSet(0, gi);
            gi = m_user.GetSlot(ITEM_SLOT.FLOAT);
            SlotSet(1, gi);
            gi = m_user.GetSlot(ITEM_SLOT.LINE);
            SlotSet(2, gi);
            gi = m_user.GetSlot(ITEM_SLOT.BAIT);
            SlotSet(3, gi);
            gi = m_user.GetSlot(ITEM_SLOT.SUPPLEMENT);
            SlotSet(4, gi);
            gi = m_user.GetSlot(ITEM_SLOT.PASTEBAIT);
            SlotSet(5, gi);
        }
        else if (PackSlot.TYPE.BUDDY == type)
        {
            GameItem gi;
            gi = m_user.GetSlot(ITEM_SLOT.ROD);
            SlotSet(0, gi);
            gi = m_user.GetSlot(ITEM_SLOT.HAIR);
            SlotSet(1, gi);
            gi = m_user.GetSlot(ITEM_SLOT.FLOAT);
            SlotSet(2, gi);
            gi = m_user.GetSlot(ITEM_SLOT.CLOTH_TOP_SET);
            SlotSet(3, gi);
            if (null != gi)
            {
                if (null == gi.m_itemMaster)
                {
                    if (null != gi.m_item)
                    {
                        WBERS.Log(
                            "PackSlot.SlotSet(), null=gi.m_itemMaster,  "
                                + ItemData.m_nVersion + ", "
                                + gi.m_item.llItemSeq + ", "
                                + gi.m_item.llItemId + ", "
                                + GameGlobal.me.m_user._number
                        );
                    }
                    else
                    {
                        WBERS.Log(
                            "PackSlot.SlotSet(), null=gi.m_itemMaster, null=gi.m_item, "
                                + ItemData.m_nVersion + ", "
                                + GameGlobal.me.m_user._number
                        );
                    }
                    gi = m_user.GetSlot(ITEM_SLOT.CLOTH_BOTTOM);
                }
                else if (false == ItemData.IsClothSet(gi.m_itemMaster.llItemId))
                {
                    gi = m_user.GetSlot(ITEM_SLOT.CLOTH_BOTTOM);
                }
            }
            else
            {
                gi = m_user.GetSlot(ITEM_SLOT.CLOTH_BOTTOM);
            }
            SlotSet(5, gi);
        }
        else if (PackSlot.TYPE.GENERAL == type)
        {
            GameItem gi;
            gi = m_user.GetSlot(ITEM_SLOT.CLOTH_TOP_SET);
            SlotSet(0, gi);
            if (null != gi)
            {
                if (null == gi.m_itemMaster)
                {
                    if (null != gi.m_item)
                    {
                        WBERS.Log(
                            "PackSlot.SlotSet(), null=gi.m_itemMaster,  "
                                + ItemData.m_nVersion + ", "
                                + gi.m_item.llItemSeq + ", "
                                + gi.m_item.llItemId + ", "
                                + GameGlobal.me.m_user._number
                        );
                    }
                    else
                    {
                        WBERS.Log(
                            "PackSlot.SlotSet(), null=gi.m_itemMaster, null=gi.m_item, "
                                + ItemData.m_nVersion + ", "
                                + GameGlobal.me.m_user._number
                        );
                    }
                    gi = m_user.GetSlot(ITEM_SLOT.CLOTH_BOTTOM);
                }
                else if (false == ItemData.IsClothSet(gi.m_itemMaster.llItemId))
                {
                    gi = m_user.GetSlot(ITEM_SLOT.CLOTH_BOTTOM);
                }
            }
            else
            {
                gi = m_user.GetSlot(ITEM_SLOT.CLOTH_BOTTOM);
            }
            SlotSet(2, gi);
            gi = m_user.GetSlot(ITEM_SLOT.HAIR);
            SlotSet(1, gi);
            gi = m_user.GetSlot(ITEM_SLOT.ACCESSORY);
            SlotSet(3, gi);
            gi = m_user.GetSlot(ITEM_SLOT.PET_2);
            SlotSet(4, gi);
            gi = m_user.GetSlot(ITEM_SLOT.PET_1);
            SlotSet(5, gi);
        }
    }

    public void SlotSet(int index, GameItem gi)
    {
        if (null == gi)
        {
            SlotSet(index, null, null);
        }
        else
        {
            SlotSet(index, gi.m_itemMaster, gi.m_item);
        }
    }

    public void SlotSet(int index, _FISHING_ITEM_MAST master, _FISHING_ITEM item)
    {
        if (null == master)
        {
            m_icons[index].gameObject.active = false;
            m_counts[index].Text = string.Empty;
            m_buttons[index].controlIsEnabled = true;
            if (null != m_enhances[index])
            {
                m_enhances[index].Text = string.Empty;
            }
            if (PackSlot.TYPE.FISH == m_type)
            {
                if (null != m_emptyFish[index])
                {
                    m_emptyFish[index].gameObject.active = true;
                }
                if (null != m_emptyGeneral[index])
                {
                    m_emptyGeneral[index].gameObject.active = false;
                }
                if (null != m_emptyBuddy[index])
                {
                    m_emptyBuddy[index].gameObject.active = false;
                }
            }
            else if (PackSlot.TYPE.BUDDY == m_type)
            {
                if (null != m_emptyFish[index])
                {
                    m_emptyFish[index].gameObject.active = false;
                }
                if (null != m_emptyGeneral[index])
                {
                    m_emptyGeneral[index].gameObject.active = false;
                }
                if (null != m_emptyBuddy[index])
                {
                    m_emptyBuddy[index].gameObject.active = true;
                }
            }
            else if (PackSlot.TYPE.GENERAL == m_type)
            {
                if (null != m_emptyFish[index])
                {
                    m_emptyFish[index].gameObject.active = false;
                }
                if (null != m_emptyGeneral[index])
                {
                    m_emptyGeneral[index].gameObject.active = true;
                }
                if (null != m_emptyBuddy[index])
                {
                    m_emptyBuddy[index].gameObject.active = false;
                }
            }
#if USE_CONSOLELOG
            else
            {
                UnityEngine.Debug.LogError(
                    "Assertion, PackSlot.SlotSet(), Unknown Type, " + m_type);
            }
#endif
            m_icons[index].gameObject.active = false;
            m_sets[index].gameObject.active = false;
            m_mujehans[index].gameObject.active = false;
            m_gibons[index].gameObject.active = false;
        }
        else
        {
            m_icons[index].gameObject.active = true;
            m_buttons[index].controlIsEnabled = true;
            if (null != item)
            {
                if (null != m_enhances[index])
                {
                    SceneUtility.PrintEnhancingLevel(m_enhances[index], item);
                }
                SceneUtility.PrintItemCount(
                    master, 
                    item,
                    m_counts[index],
                    m_gibons[index],
                    m_mujehans[index]
                );
            }
            else
            {
                if (null != m_enhances[index])
                {
                    m_enhances[index].Text = string.Empty;
                }
                SceneUtility.PrintItemCount(
                    master, 
                    null,
                    m_counts[index],
                    m_gibons[index],
                    m_mujehans[index]
                );
            }
            if (null != m_emptyFish[index])
            {
                m_emptyFish[index].gameObject.active = false;
            }
            if (null != m_emptyGeneral[index])
            {
                m_emptyGeneral[index].gameObject.active = false;
            }
            if (null != m_emptyBuddy[index])
            {
                m_emptyBuddy[index].gameObject.active = false;
            }
            m_icons[index].Hide(false);
            bool setted = CUtility.SetIconItemTexture(m_icons[index], master.str2dImgName);
            if (false == setted)
            {
                UnityEngine.Texture2D tex = CUtility.Texture2D_Load("Icon/Item/no_item");
                if (null != tex)
                {
                    CUtility.SetTexture(m_icons[index], tex);
                }
                else
                {
                    m_icons[index].Hide(true);
                }
            }
            if (true == m_user.HasFullSet(ItemData.GetSetValue(master)))
            {
                m_sets[index].gameObject.active = true;
            }
            else
            {
                m_sets[index].gameObject.active = false;
            }
        }
    }

    public ITEM_SLOT SlotIndexToEnum(int index)
    {
        if (PackSlot.TYPE.FISH == m_type)
        {
            if (0 == index)
            {
                return ITEM_SLOT.ROD;
            }
            else if (1 == index)
            {
                return ITEM_SLOT.FLOAT;
            }
            else if (2 == index)
            {
                return ITEM_SLOT.LINE;
            }
            else if (3 == index)
            {
                return ITEM_SLOT.BAIT;
            }
            else if (4 == index)
            {
                return ITEM_SLOT.SUPPLEMENT;
            }
            else if (5 == index)
            {
                return ITEM_SLOT.PASTEBAIT;
            }
        }
        else if (PackSlot.TYPE.BUDDY == m_type)
        {
            if (0 == index)
            {
                return ITEM_SLOT.ROD;
            }
            else if (1 == index)
            {
                return ITEM_SLOT.HAIR;
            }
            else if (2 == index)
            {
                return ITEM_SLOT.FLOAT;
            }
            else if (3 == index)
            {
                return ITEM_SLOT.CLOTH_TOP_SET;
            }
            else if (5 == index)
            {
                GameItem sgi = m_user.GetSlot(ITEM_SLOT.CLOTH_TOP_SET);
                if (null != sgi && null != sgi.m_itemMaster
                    && true == ItemData.IsClothSet(sgi.m_itemMaster.llItemId))
                {
                    return ITEM_SLOT.CLOTH_TOP_SET;
                }
                else
                {
                    return ITEM_SLOT.CLOTH_BOTTOM;
                }
            }
        }
        else if (PackSlot.TYPE.GENERAL == m_type)
        {
            if (0 == index)
            {
                return ITEM_SLOT.CLOTH_TOP_SET;
            }
            else if (1 == index)
            {
                return ITEM_SLOT.HAIR;
            }
            else if (2 == index)
            {
                GameItem sgi = m_user.GetSlot(ITEM_SLOT.CLOTH_TOP_SET);
                if (null != sgi && null != sgi.m_itemMaster
                    && true == ItemData.IsClothSet(sgi.m_itemMaster.llItemId))
                {
                    return ITEM_SLOT.CLOTH_TOP_SET;
                }
                else
                {
                    return ITEM_SLOT.CLOTH_BOTTOM;
                }
            }
            else if (3 == index)
            {
                return ITEM_SLOT.ACCESSORY;
            }
            else if (4 == index)
            {
                return ITEM_SLOT.PET_2;
            }
            else if (5 == index)
            {
                return ITEM_SLOT.PET_1;
            }
        }
#if USE_CONSOLELOG
        else
        {
            UnityEngine.Debug.LogError(
                "Assertion, PackSlot.SlotIndexToEnum(), Unknown Type, "
                + m_type
            );
        }

        UnityEngine.Debug.LogError(
            "Assertion, PackSlot.SlotIndexToEnum(), Unknown index, "
            + m_type
            + ", "
            + index
        );
#endif
        return ITEM_SLOT.NONE;
    }
}

/// <summary>
/// MyBag込み
/// </summary>
public class PackMyBagFull : MonoBehaviourPack
{
    /// <summary>
    /// These static flags record which packs Create made itself (true) and which it found and
    /// reused (false). Destroy removes only the ones marked true. The new keyword hides a base
    /// member of the same name.
    /// </summary>
    protected new static bool m_packAvatar = false;
    protected static bool m_packAvatarCamera;
    protected static bool m_packSlot;
    protected static bool m_packLevel;
    protected static bool m_packMyBag;
    protected static bool m_packMoney;
    protected static bool m_packTile;
    protected static bool m_packTop;

    protected static PackMyBagFull s_instance;
    public static PackMyBagFull instance { get { return s_instance; } }

    public override void Awake()
    {
        base.Awake();

        // Awake runs during the instantiation inside Create(parent), before the full Create sets
        // the flags, so this reset cannot undo them.
        m_packAvatar = false;
        m_packAvatarCamera = false;
        m_packSlot = false;
        m_packLevel = false;
        m_packMyBag = false;
        m_packMoney = false;
        m_packTile = false;
        m_packTop = false;
    }

    public override void Start()
    {
        base.Start();
    }

    public static bool IsExist()
    {
        if (null == s_instance)
        {
            return false;
        }

        return true;
    }

    public static PackMyBagFull Create(UnityEngine.Transform parent)
    {
        UnityEngine.Object obj = UnityEngine.Resources.Load("Prefab/Pack/Pack MyBagFull");
        s_instance = CUtility.Instantiate<PackMyBagFull>(obj);
        s_instance.transform.parent = parent;
        obj = null;

        return s_instance;
    }

    /// <summary>
    /// Assembles the bag screen from shared packs, reusing each one that exists and switching it to
    /// the bag layout, and creating the rest. The avatar is handled first, so its camera exists
    /// when the tile pack falls back to it.
    /// </summary>
    public static PackMyBagFull Create(UnityEngine.Transform parent,
                                       UnityEngine.Camera cam, UIInputEx recv,
                                       NetUser user, bool tile, UnityEngine.Camera tileCam = null)
    {
        PackMyBagFull pack = Create(parent);

        // パック：アバター
        if (PackAvatar.IsExist())
        {
            // For a reused avatar, the current camera state is saved and the camera switched on;
            // Destroy restores the saved state.
            m_packAvatar = false;
            m_packAvatarCamera = PackAvatar.instance.Avatar_CameraState();
            PackAvatar.instance.Avatar_Camera(true);
        }
        else
        {
            m_packAvatar = true;
            PackAvatar.Create(pack.transform);
            PackAvatar.instance.Avatar_Load(user);
        }

        // パック：満帆
        if (PackSlot.IsExist())
        {
            m_packSlot = false;
            PackSlot.instance.SlotSelect(PackSlot.TYPE.FISH);
        }
        else
        {
            m_packSlot = true;
            PackSlot.Create(parent, cam, recv, user, PackSlot.TYPE.FISH);
        }

        // パック：レベル
        if (PackLevel.IsExist())
        {
            m_packLevel = false;
            PackLevel.instance.SetLayout(PackLevel.Layout.MyBag);
        }
        else
        {
            m_packLevel = true;
            PackLevel.Create(parent, cam, recv, user, PackLevel.Layout.MyBag);
        }

        // パック：マイバック
        if (PackMyBag.IsExist())
        {
            // An existing bag pack is left on whatever tab it shows; a new one opens on FISH.
            m_packMyBag = false;
        }
        else
        {
            m_packMyBag = true;
            PackMyBag.Create(parent, cam, recv, user, PackMyBag.LIST.FISH);
        }

        // パック：トップメニュー
        if (PackTopMenu.IsExist())
        {
            m_packTop = false;
            PackTopMenu.instance.SetLayout(PackTopMenu.Layout.MyBag);
        }
        else
        {
            m_packTop = true;
            PackTopMenu.Create(parent, cam, recv, PackTopMenu.Layout.MyBag);
        }

        // パック：タイル
        if (tile)
        {
            // The tile pack is touched only when tile is true; otherwise its flag keeps the false
            // set in Awake. A reused tile pack is moved under parent and set up with tileCam, or
            // with the avatar camera when tileCam is null.
            if (PackTile.IsExist())
            {
                m_packTile = false;
                PackTile.instance.transform.parent = parent;

                if (null == tileCam)
                {
                    PackTile.instance.Setup(PackAvatar.instance.m_cameraAvatar, PackTile.Type.MyBag);
                }
                else
                {
                    PackTile.instance.Setup(tileCam, PackTile.Type.MyBag);
                }
            }
            else
            {
                m_packTile = true;

                if (null == tileCam)
                {
                    PackTile.Create(parent, PackAvatar.instance.m_cameraAvatar, PackTile.Type.MyBag);
                }
                else
                {
                    PackTile.Create(parent, tileCam, PackTile.Type.MyBag);
                }
            }
        }

        // パック：所持金
        if (PackMoney.IsExist())
        {
            m_packMoney = false;
            PackMoney.instance.SetLayout(PackMoney.Layout.MyBag);
        }
        else
        {
            m_packMoney = true;
            PackMoney.Create(parent, cam, recv, user, PackMoney.Layout.MyBag);
        }

        return pack;
    }

    /// <summary>
    /// Destroys only the packs this screen created, then its own object. The flags are static, so
    /// they describe the most recent Create.
    /// </summary>
    public static void Destroy()
    {
        if (m_packAvatar)
        {
            PackAvatar.Destroy();
            m_packAvatar = false;
        }
        else if (PackAvatar.IsExist())
        {
            PackAvatar.instance.Avatar_Camera(m_packAvatarCamera);
        }

        if (m_packSlot)
        {
            PackSlot.Destroy();
            m_packSlot = false;
        }

        if (m_packLevel)
        {
            PackLevel.Destroy();
            m_packLevel = false;
        }

        if (m_packMyBag)
        {
            PackMyBag.Destroy();
            m_packMyBag = false;
        }

        if (m_packMoney)
        {
            PackMoney.Destroy();
            m_packMoney = false;
        }

        if (m_packTile)
        {
            PackTile.Destroy();
            m_packTile = false;
        }

        if (m_packTop)
        {
            PackTopMenu.Destroy();
            m_packTop = false;
        }

        if (null != s_instance)
        {
            UnityEngine.Object.Destroy(s_instance.gameObject);
            s_instance = null;
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        // The static reference is cleared only while it still points at this object, so a
        // destroyed older screen cannot clear a newer one.
        if (null != s_instance &&
            s_instance == this)
        {
            s_instance = null;
        }
    }
}

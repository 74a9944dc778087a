/*
 * Builds the full store screen by making sure each companion pack exists: avatar, slot, level, top
 * menu, money, an optional tile and the store. The static flags record which of these packs this
 * class created. Destroy removes only those packs and leaves packs that existed before unchanged,
 * except for the avatar camera state, which it restores.
 */
using UnityEngine;

public class PackStoreFull : MonoBehaviourPack {
	protected static bool m_packAvatar = false;
	protected static bool m_packAvatarCamera = false;
	protected static bool m_packSlot = false;
	protected static bool m_packLevel = false;
	protected static bool m_packStore = false;
	protected static bool m_packMoney = false;
	protected static bool m_packTile = false;
	protected static bool m_packTop = false;

	protected static PackStoreFull s_instance = null;
	public static PackStoreFull instance {
		get { return s_instance; }
	}

	/// <summary>
	/// Clears every ownership flag so values from an earlier store screen do not carry over.
	/// </summary>
	public override void Awake() {
		base.Awake();
		m_packAvatar = false;
		m_packAvatarCamera = false;
		m_packSlot = false;
		m_packLevel = false;
		m_packStore = false;
		m_packMoney	= false;
		m_packTile	= false;
		m_packTop	= false;
	}

	public override void Start() {
		base.Start();
	}

	public override void OnDestroy() {
		base.OnDestroy();

		 if( null != s_instance &&
			s_instance == this ) {
			s_instance = null;
		}
	}

	public static bool IsExist( ) {
		if ( null == s_instance )
			return false;
		return true;
	}

	public static PackStoreFull Create( Transform parent ) {
		UnityEngine.Object	res = Resources.Load("Prefab/Pack/Pack StoreFull");
		s_instance = CUtility.Instantiate<PackStoreFull>(res);
		s_instance.transform.parent = parent;
		res = null;

		return s_instance;
	}

	public static PackStoreFull Create( Transform parent, Camera cam, UIInputEx recv, NetUser user, bool tile, Camera tileCam = null ) {
		PackStoreFull pack = Create(parent);

		// An existing avatar is kept and its camera is switched on, with its previous state saved
		// so Destroy can restore it. Otherwise a new avatar is created under this object and
		// loaded for the user.
		if ( PackAvatar.IsExist() ) {
			m_packAvatar = false;
			m_packAvatarCamera = PackAvatar.instance.Avatar_CameraState();
			PackAvatar.instance.Avatar_Camera(true);
		}
		else {
			m_packAvatar = true;
			PackAvatar.Create(pack.transform);
			PackAvatar.instance.Avatar_Load(user);
		}

		if ( PackSlot.IsExist() ) {
			m_packSlot = false;
		}
		else {
			m_packSlot = true;
			PackSlot.Create(parent, cam, recv, user, PackSlot.TYPE.FISH);
		}

		if ( PackLevel.IsExist() ) {
			m_packLevel = false;
			PackLevel.instance.SetLayout(PackLevel.Layout.Store);
		}
		else {
			m_packLevel = true;
			PackLevel.Create(parent, cam, recv, user, PackLevel.Layout.Store);
		}
		
		// TopMenu.
		if( PackTopMenu.IsExist() ) {
			m_packTop = false;
			PackTopMenu.instance.SetLayout(PackTopMenu.Layout.Store);
		}
		else {
			m_packTop = true;
			PackTopMenu.Create(parent, cam, recv, PackTopMenu.Layout.Store);
		}

		// Money.
		if ( PackMoney.IsExist() ) {
			m_packMoney = false;
			PackMoney.instance.SetLayout(PackMoney.Layout.Store);
		}
		else {
			m_packMoney = true;
			PackMoney.Create(parent, cam, recv, user, PackMoney.Layout.Store);
		}

		// The avatar block above has already ensured PackAvatar exists, so its camera can serve as
		// the fallback when tileCam is null. An existing tile is moved under parent and set up
		// again for the store.
		if ( tile ) {
			if ( PackTile.IsExist() ) {
				m_packTile = false;
				PackTile.instance.transform.parent = parent;
				if ( null == tileCam ) {
					PackTile.instance.Setup(PackAvatar.instance.m_cameraAvatar, PackTile.Type.Store);
				}
				else {
					PackTile.instance.Setup(tileCam, PackTile.Type.Store);
				}
			}
			else {
				m_packTile = true;
				if ( null == tileCam ) {
					PackTile.Create(parent, PackAvatar.instance.m_cameraAvatar, PackTile.Type.Store);
				}
				else {
					PackTile.Create(parent, tileCam, PackTile.Type.Store);
				}
			}
		}

		if ( PackStore.IsExist() ) {
			m_packStore = false;
		}
		else {
			m_packStore = true;
			// A newly created store opens on the rod tab.
			PackStore.Create(parent, cam, recv, user, PackStore.LIST.ROD);
		}

		return pack;
	}

	public static void Destroy( ) {
		// The avatar is either destroyed, when this class created it, or has its camera set back
		// to the saved state. It never gets both.
		if ( m_packAvatar ) {
			PackAvatar.Destroy();
			m_packAvatar = false;
		}
		else if ( PackAvatar.IsExist() ) {
			PackAvatar.instance.Avatar_Camera( m_packAvatarCamera );
		}

		if ( m_packSlot ) {
			PackSlot.Destroy();
			m_packSlot = false;
		}
		if ( m_packLevel ) {
			PackLevel.Destroy();
			m_packLevel = false;
		}
		if ( m_packStore ) {
			PackStore.Destroy();
			m_packStore = false;
		}
		if ( m_packMoney ) {
			PackMoney.Destroy();
			m_packMoney = false;
		}
		if ( m_packTile ) {
			PackTile.Destroy();
			m_packTile = false;
		}
		if ( m_packTop ) {
			PackTopMenu.Destroy();
			m_packTop = false;
		}

		if ( null != s_instance ) {
			UnityEngine.Object.Destroy( s_instance.gameObject );
			s_instance = null;
		}
	}
}

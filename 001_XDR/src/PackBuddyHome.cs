/*
 * Buddy profile panel kept as a static singleton instantiated from a prefab. The four-argument
 * Create instantiates it and runs Setup, which fills level, nickname, achievement title, avatar
 * download, unvisited-gold marker and the favorite fish block. The favorite fish is looked up by
 * sequence in the user's aquarium. When it is found, the panel gets a 3D model, gold per hour,
 * size grade and rarity stars; otherwise it shows a question mark and empty texts. Destroy and
 * OnDestroy both clear the singleton reference.
 */
using UnityEngine;

public class PackBuddyHome : MonoBehaviourPack
{
	public UIButtonScaleEx m_buttonAqua;
	public UIButtonScaleEx m_buttonGift;

	public PackedSprite m_star;
	public PackedSprite m_starNum;
	public SpriteText m_textAchieve;
	public SpriteText m_textLevel;
	public SpriteText m_textID;
	public SimpleSprite m_imageAvatar;
	public PackedSprite m_imageGold;

	public PackedSprite m_fishQuestion;
	public SpriteText m_fishTextName;				/// <summary>ＦＩＳＨ　データ</summary>
	public SpriteText m_fishTextSizeGrade;
	public SpriteText m_fishGoldPerHour;
	public GameObject m_fishPosition;				/// <summary>魚の表示位置</summary>

	protected NetUser m_user;						/// <summary>ユーザー</summary>
	protected GameObject m_fishObject;				/// <summary>今いる魚</summary>

	public const int WIDTH = 584;

	/// <summary>唯一のインスタンス</summary>
	protected static PackBuddyHome s_instance = null;

	/// <summary>唯一のインスタンスを取得する</summary>
	public static PackBuddyHome instance
	{
		get
		{
			return s_instance;
		}
	}

	/// <summary>awake</summary>
	public override void Awake()
	{
		base.Awake ();
	}

	/// <summary>start</summary>
	public override void Start()
	{
		base.Start();
	}

	/// <summary>自分が生成したか</summary>
	public static bool IsExist()
	{
		if( s_instance == null ){ return false; }
		return true;
	}

	/// <summary>インスタンスを生成する</summary>
	public static PackBuddyHome Create(Transform parent)
	{
		Object obj = Resources.Load("Prefab/CCO Buddy/Pack BuddyHome/Pack BuddyHome");
		s_instance = CUtility.Instantiate<PackBuddyHome>(obj);
		s_instance.transform.parent = parent;
		obj = null;
		return s_instance;
	}

	/// <summary>インスタンスを生成する</summary>
	public static PackBuddyHome Create( Transform parent, Camera cam, UIInputEx recv, NetUser user )
	{
		PackBuddyHome pack = PackBuddyHome.Create( parent );
		pack.Setup( cam, recv, user );
		return pack;
	}

	/// <summary>破棄＆シングルトン開放</summary>
	public override void OnDestroy()
	{
		base.OnDestroy();
		// Clears the reference only when it points at this copy, so destroying an older copy
		// leaves a newer instance registered.
		if( s_instance != null && s_instance == this ){ s_instance = null; }
	}

	/// <summary>いるなら破棄する</summary>
	public static void Destroy()
	{
		if( s_instance != null )
		{
			Object.Destroy( s_instance.gameObject );
			// Destroy clears the reference itself, so the later OnDestroy finds nothing to clear.
			s_instance = null;
		}
	}

	/// <summary>セットアップ</summary>
	public void Setup( Camera cam, UIInputEx recv, NetUser user )
	{
		this.p_recv = recv;
		this.m_user = user;
		this.m_slide.SetCamera( cam );

		m_buttonAqua.m_texts[0].Text = "View\nAquarium";
		// Both buttons name this object as their script target.
		m_buttonAqua.scriptToInvokeEx = this;
		m_buttonGift.m_texts[0].Text = "Gift";
		m_buttonGift.scriptToInvokeEx = this;

		// The Gift button is hidden on iPhone and in the Windows editor only.
		if( Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.WindowsEditor )
		{
			// 隠しておく
			m_buttonGift.Hide(true);
		}

		// ユーザー名・ユーザーレベルの表示
		m_textLevel.Text = "Lv."+user.m_userInfo.nLevel.ToString();
		m_textID.Text = user.m_user.nick;
		
		// Buddyの称号
		m_textAchieve.Text = AchieveData.GetAchieveTitle(m_user.m_userInfo.nSelectedAchieveId);

		// アバター画像
		Caramel.instance.controller.DownloadPhoto( m_user.m_user._number, ((Component)m_imageAvatar).GetComponent<CWWWImage>().OnDownloadComplete );

		_FISHING_FriendExtraInfoForGlobal extraInfo = m_user.m_user.GetExtraInfo();
		if( extraInfo != null )
		{
			// The gold marker shows when the extra info reports the buddy has not been visited,
			// and is hidden when there is no extra info.
			m_imageGold.active = ! extraInfo.bVisited;
		}
		else
		{
			m_imageGold.active = false;
		}

		// お気に入り魚を設定
		_FISH_TYPE_MAST ftm = null;

		// ftm can only become non-null when ftfi was found, so the branch below may read
		// ftfi.fishInfo.
		_FishTankFishInfo ftfi = m_user.FindFishInAquarium( m_user.m_userInfo.llFishSeq );
		if( ftfi != null )
		{
			ftm = FishData.GetTypeMaster( ftfi.fishInfo.nFishType );
		}
		if( ftm != null )
		{
			SetFish3D( ftm );
			m_fishTextName.Text = ftm.strFishName;

			int goldPerHour = GameConst.GetProductionRatioWeightedBySizeGrade(
									ftm.nProdValue,
									ftfi.fishInfo.nFishSizeGrade );
			m_fishGoldPerHour.Text = CUtility.MoneyToStringComma( goldPerHour ) + " / 1hr";

			string sizeGradeText;
			// A grade below 0 or at least the table length, such as -1 or Length itself, shows
			// Exception instead of indexing.
			if( ( ftfi.fishInfo.nFishSizeGrade < 0 ||
				  GameString.FishSizeGrade.Length <= ftfi.fishInfo.nFishSizeGrade ) )
			{
				sizeGradeText = "Exception";
			}
			else
			{
				sizeGradeText = GameString.FishSizeGrade[ ftfi.fishInfo.nFishSizeGrade ];
			}
			// The grade text and the label are joined with no space between them.
			m_fishTextSizeGrade.Text = sizeGradeText + "Rarity Level";

			SetRare( (int)ftm.nRareRatio );
			m_fishQuestion.gameObject.active = false;
		}
		else
		{
			DelFish3D();
			m_fishTextName.Text = "No Favorite Fish";
			m_fishGoldPerHour.Text = string.Empty;
			m_fishQuestion.gameObject.active = true;
			m_fishTextSizeGrade.Text = string.Empty;
			HideRare();
		}
	}

	/// <summary>入力</summary>
	public override void OnInputEx(GameObject go)
	{
		// The button sound plays for every input before the name checks.
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		if(go.name.EndsWith("Aqua"))
		{
		}
		else if(go.name.EndsWith("Gift"))
		{
		}

		base.OnInputEx(go);
	}

	/// <summary>ダウンロードリクエストのコールバック</summary>
	private void OnDownloadPhoto(Texture2D texture )
	{
		// Unity's overloaded equality makes a destroyed component compare equal to null, so a late
		// callback returns here.
		if( this == null ){ return; }

		if( m_imageAvatar != null && texture != null )
		{
			CUtility.SetTexture( m_imageAvatar, texture );
		}
	}

	/// <summary>今いる魚を削除する</summary>
	public void DelFish3D()
	{
		if( m_fishObject != null )
		{
			GameObject.Destroy( m_fishObject );
			m_fishObject = null;
		}
	}

	/// <summary>とある魚を生成する</summary>
	public void SetFish3D(_FISH_TYPE_MAST ftm)
	{
		// Removes any previous model first, so m_fishPosition holds at most one fish made here.
		DelFish3D();
		Object fish = ResourceManager.GetInstance().LoadHab<Object>(eResourceType.Fish, ftm.str3dImgName);
		m_fishObject = SceneUtility.InstantiateFish( fish, m_fishPosition.transform, ftm );
		FishAI fishAI = m_fishObject.GetComponent<FishAI>();
		BoxCollider col = fishAI.animationTarget.gameObject.GetComponent<BoxCollider>();
		// The collider on the fish's animation target is disabled, and the loaded resource is
		// released once the instance exists.
		col.enabled = false;
		ResourceManager.GetInstance().UnLoadHab( ftm.str3dImgName );
	}

	/// <summary>★を表示する</summary>
	public void SetRare(int rare)
	{
		int starFrame, starNumFrame;
		// The rarity value maps to two frame indexes, one for the star sprite and one for the
		// number sprite; each is set as both the frame and the default animation.
		CUtility.Change_FishRare_To_StarIndex( rare, out starFrame, out starNumFrame );
		
		CUtility.SetFrame( m_star, starFrame );
		CUtility.SetFrame( m_starNum, starNumFrame );

		m_star.defaultAnim = starFrame;
		m_star.PlayAnim( starFrame );

		m_starNum.defaultAnim = starNumFrame;
		m_starNum.PlayAnim( starNumFrame );
	}

	/// <summary>★を隠す</summary>
	public void HideRare()
	{
		m_star.Hide(true);
		m_starNum.Hide(true);
	}
}

/*
 * Runs a singleton tutorial popup with single-page topics (game main, world map, aquarium, bag) or
 * a four-step casting walkthrough paged with Next and Previous. ShowModal must run before Start,
 * since Start builds the curtain and alignment from the camera that ShowModal stores. Each topic
 * resets its PlayerPrefs key to 0 when shown, and the check button writes 1 or 0 for the current
 * topic. Closing on the last casting step, or with the close button on the world-map page, sends
 * ClosedTutorial to the parent. OPTION mode replays the casting steps without the check group and
 * without writing the casting key.
 */
using UnityEngine;

public class PopupTutorial : MonoBehaviourEx
{
	/// <summary>
	/// The order of CASTING1–CASTING4 matches the Next/Previous stepping. OPTION is never stored in
	/// m_curState; it opens CASTING1 with m_bOption set.
	/// </summary>
	public enum TUTORIAL_STATE
	{
		GAMEMAIN,
		WORLDMAP,
		CASTING1,
		CASTING2,
		CASTING3,
		CASTING4,
		AQUARIUM,	
		MYBAG,
		OPTION
	};

	/// <summary>
	/// Tracks the check box for this popup only and starts unchecked each time. Each toggle writes
	/// the current topic's key.
	/// </summary>
	private bool m_bCheck = false;
	private Transform m_parent = null;
	private Camera m_camera = null;
	/// <summary>
	/// Set only by the OPTION path. At step 4 it hides the check group and stops the casting key
	/// from being written.
	/// </summary>
	private bool m_bOption = false;

	// member variable
	private Color m_colorWhite = Color.white;
	private Color m_colorTitle = new Color(100f/255f, 239f/255f, 255f/255f, 1);
	private Color m_colorPoint = new Color(254f/255f, 251f/255f, 0f/255f, 1);

    public SpriteText m_titleText = null;
    public SpriteText m_countText1 = null;
    public SpriteText m_countText2 = null;
    public SpriteText m_countText3 = null;
    public SimpleSprite m_contentImg = null;
    public SimpleSprite m_castingImg = null;
    public SpriteText m_contentText1 = null;
    public SpriteText m_contentText2 = null;
    public SpriteText m_contentText3 = null;
    public UIButtonEx m_btnX;
    public UIButton m_btnNext = null;
    public UIButton m_btnPrevious = null;
    public UIButtonEx m_btnClose = null;
    public UIButton m_btnCheck = null;
    public PackedSprite m_CheckedImg = null;
    public UnityEngine.GameObject m_checkGroup = null;
    public CAlign m_align = null;
    public UnityEngine.GameObject m_ContentArea = null;
    public UnityEngine.GameObject m_BottomArea = null;
    public UnityEngine.GameObject m_TitleArea = null;
    /// <summary>
    /// Decides what Next, Previous, Check and Close do.
    /// </summary>
    private TUTORIAL_STATE m_curState = TUTORIAL_STATE.GAMEMAIN;

	// Instance

	protected static PopupTutorial m_instance = null;
	public static PopupTutorial GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupTutorial>("Prefab/Popup/Popup Tutorial");
		} 
		
		return m_instance;
	}
    public static void DelInstance()
    {
        if (null != m_instance)
        {
			// Drops the widget references before the GameObject is destroyed.
			m_instance.ReleaseHandler();
            m_instance.Destroy();
            m_instance = null;
        }
    }
    public static bool IsExist()
    {
        if (null == m_instance)
            return false;

        return true;
    }

	public virtual void Destroy()
	{
		UnityEngine.Object.Destroy(this.gameObject);
	}

	void Awake()
	{
	}

	void Start()
	{
        // m_camera is the camera given to ShowModal; the curtain falls back to the main camera
        // when it is null. The curtain sits at local z 1 behind the panel, at 80% opacity.
        Curtain curtain = Curtain.Create(m_camera, this.transform, 1f);
		curtain.SetAlpha(0.8f);

		// Camera
		m_align.SetCamera(m_camera);
	}

    //  Utility
    public void ShowModal(Transform parent, Camera cam, TUTORIAL_STATE state)
    {
		m_camera = cam;
		m_parent = parent;
		
		this.transform.parent = parent;
        // Places the popup at local z -40, in front of the parent's content.
        CUtility.SetLocalZPosition(this.gameObject, -40f);

		if (TUTORIAL_STATE.GAMEMAIN == state)
		{
			SetGameMain();
		}
		else if (TUTORIAL_STATE.WORLDMAP == state)
		{
			SetWorldMap();
		}
		else if (TUTORIAL_STATE.CASTING1 == state)
		{
			// The casting key is reset here, not in SetCasting1, because Previous and OPTION also
			// run SetCasting1.
			PlayerPrefs.SetInt("TutorialCasting", 0);
			SetCasting1();		
		}
		else if (TUTORIAL_STATE.AQUARIUM == state)
		{
			SetAquarium();
		}
        else if (TUTORIAL_STATE.MYBAG == state)
        {
            SetMyBag();
        }
        else if (TUTORIAL_STATE.OPTION == state)
        {
			SetCasting1();	
			// Set after SetCasting1; it is read only when step 4 is reached.
			m_bOption = true;
        }
    }
	
	//  Assign
    public void SetRecv(UIInputEx recv)
    {
        // Sends the X and close buttons' input to this popup.
        p_recv = recv;
        m_btnX.scriptToInvokeEx = this;
		m_btnClose.scriptToInvokeEx = this;
    }
	
	// Button Event
    public override void OnInputEx(GameObject go)
	{
		if (go.name.EndsWith("Close"))
        {
        }
        else if (go.name.EndsWith("X"))
        {
        }
		
		base.OnInputEx(go);
	}

	//----------------
	// Utility Private
	//----------------

    private void SetGameMain()
    {
		// Showing the page clears its key, and the check button may set it to 1 again.
		PlayerPrefs.SetInt("TutorialGameMain", 0);

		// The check mark starts hidden to match m_bCheck being false.
		m_CheckedImg.Hide(true);
		m_castingImg.Hide(true);
		
		ShowBtnNext(false);
        ShowBtnPrevious(false);
		
		m_titleText.Text = "Welcome to Fish Island! ";		
		m_contentText1.Text = "[#FFFFFF]Press [#FEFB00]Start[#FFFFFF] to view the [#FEFB00]World Map[#FFFFFF],\nwhich shows the different fishing locations\nyou can choose from.";		
		m_contentText2.Text = "[#FFFFFF]Fish you catch will be stored in your [#FEFB00]keepnet[#FFFFFF].\nOnce in your keepnet,\nfish can be sold or stored in your [#FEFB00]aquarium[#FFFFFF].";		
		m_contentText3.Text = "[#FFFFFF]Fish in your [#FEFB00]aquarium[#FFFFFF] will generate gold,\nas well as counting towards\nyour [#FEFB00]Fishypedia[#FFFFFF]!";

		CUtility.SetTexture(m_contentImg, "Gamemain");
		
		m_curState = TUTORIAL_STATE.GAMEMAIN;
	}

	private void SetWorldMap()
	{
		PlayerPrefs.SetInt("TutorialWorldMap", 0);

		m_CheckedImg.Hide(true);
		m_castingImg.Hide(true);
		
		ShowBtnNext(false);
        ShowBtnPrevious(false);
		
		m_titleText.Text = "[#FFFFFF]Let's start fishing at [#64EFFF]Sparkling Shore[#FFFFFF]!";		
		m_contentText1.Text = "[#FEFB00]Sparkling Shore[#FFFFFF] is an ideal spot\nto practice your fishing technique.";		
		m_contentText2.Text = "[#FFFFFF]The weather changes often,\nso you'll see lots of [#FEFB00]different types of fish.";		
		m_contentText3.Text = "[#FFFFFF]Fisheries are made up \nof [#FEFB00]three different fishing points[#FFFFFF].\nCatch the [#FEFB00]boss fish [#FFFFFF]\nat each point to complete the stage!";
		
		CUtility.SetTexture(m_contentImg, "Worldmap");

		m_curState = TUTORIAL_STATE.WORLDMAP;
	}
	
	private void SetCasting1()
	{
		ShowBtnCheck(false);
		ShowBtnPrevious(false);
		ShowBtnNext(true);
		ShowBtnX(false);
		ShowBtnClose(false);
		
		// Casting steps show only the casting image, with the title, content and check areas off.
		m_checkGroup.SetActiveRecursively(false);
        m_TitleArea.SetActiveRecursively(false);
        m_ContentArea.SetActiveRecursively(false);

		CUtility.SetTexture(m_castingImg, "Casting1");
		
		m_curState = TUTORIAL_STATE.CASTING1;
    }
	
	private void SetCasting2()
	{
		ShowBtnCheck(false);
		ShowBtnX(false);
		ShowBtnClose(false);
		ShowBtnPrevious(true);
		ShowBtnNext(true);
		
		m_checkGroup.SetActiveRecursively(false);
        m_ContentArea.SetActiveRecursively(false);
        m_TitleArea.SetActiveRecursively(false);

		CUtility.SetTexture(m_castingImg, "Casting2");
		
		m_curState = TUTORIAL_STATE.CASTING2;
	}

	
	private void SetCasting3()
	{
		m_CheckedImg.Hide(false);

		ShowBtnCheck(false);
		ShowBtnX(false);
		ShowBtnClose(false);
		
		ShowBtnNext(true);
        ShowBtnPrevious(true);

        m_checkGroup.SetActiveRecursively(false);
        m_ContentArea.SetActiveRecursively(false);
        m_TitleArea.SetActiveRecursively(false);
		
		CUtility.SetTexture(m_castingImg, "Casting3");
		
		m_curState = TUTORIAL_STATE.CASTING3;
	}
	
	private void SetCasting4()
	{
        m_CheckedImg.Hide(true);

		ShowBtnCheck(true);
		ShowBtnX(true);
		ShowBtnClose(true);
		
		ShowBtnPrevious(true);
        ShowBtnNext(false);

        m_TitleArea.SetActiveRecursively(false);
        m_ContentArea.SetActiveRecursively(false);

        // OPTION mode leaves out the "don't show again" group, since its choice would not be
        // saved.
        if (m_bOption == true)
        {
            m_checkGroup.SetActiveRecursively(false);
        }
        else
        {
            m_checkGroup.SetActiveRecursively(true);
        }

		CUtility.SetTexture(m_castingImg, "Casting4");
		
		m_curState = TUTORIAL_STATE.CASTING4;
	}
	
	private void SetAquarium()
	{
		PlayerPrefs.SetInt("TutorialAquarium", 0);

		m_CheckedImg.Hide(true);
		m_castingImg.Hide(true);

		ShowBtnNext(false);
        ShowBtnPrevious(false);
		
		m_titleText.Text = "[#64EFFF]Generate as much gold in your aquarium as you can!";		
		m_contentText1.Text = "[#FEFB00]The rarer the fish[#FFFFFF],\nthe more gold it will generate.\nGold accumulates in your aquarium.";		
		m_contentText2.Text = "[#FEFB00]The better the aquarium[#FFFFFF],\nthe more gold it can hold.";		
		m_contentText3.Text = "[#FFFFFF]Visit the [#FEFB00]Exotic Shop[#FFFFFF]\nfor bargains on a variety of rare fish!";
		
		CUtility.SetTexture(m_contentImg, "Aquarium");
		
		m_curState = TUTORIAL_STATE.AQUARIUM;
	}

	private void SetMyBag()
	{
		PlayerPrefs.SetInt("TutorialMyBag", 0);

		m_CheckedImg.Hide(true);
		m_castingImg.Hide(true);
		
		ShowBtnNext(false);
        ShowBtnPrevious(false);
		
		m_titleText.Text = "[#FFFFFF]Fishing Basics: [#FEFB00]Learn about your fishing gear!";		
		m_contentText1.Text = "[#FFFFFF]In order to start fishing,\nyou first need to equip your character \nwith a [#FEFB00]fishing rod, float, line, and bait[#FFFFFF].";		
		m_contentText2.Text = "[#FEFB00]Groundbait[#FFFFFF] isn't required,\n but you're more likely to catch [#FEFB00]rare fish[#FFFFFF]\n with it equipped.";		
		m_contentText3.Text = "[#FFFFFF]Use [#FEFB00]Enhancing Stones [#FFFFFF]to improve \nthe performance of your fishing rod and floats.\nBeware of breakages though!";
		
		CUtility.SetTexture(m_contentImg, "Mybag");
		
		m_curState = TUTORIAL_STATE.MYBAG;
	}

    /// <summary>
    /// Each of these helpers converts a show flag into the inverse Hide call.
    /// </summary>
    private void ShowBtnX(bool bShow)
	{
		if (bShow == true)
		{
			m_btnX.Hide(false);
		}
		else
		{
			m_btnX.Hide(true);
		}
	}

	private void ShowBtnClose(bool bShow)
	{
		if (bShow == true)
		{
			m_btnClose.Hide(false);
		}
		else
		{
			m_btnClose.Hide(true);
		}
	}

    private void ShowCheckGroup(bool bShow)
    {
        if (bShow == true)
        {
            m_checkGroup.SetActiveRecursively(true);
        }
        else
        {
            m_checkGroup.SetActiveRecursively(false);
        }
    }
	
	private void ShowBtnCheck(bool bShow)
	{
		if (bShow == true)
		{
			m_btnCheck.Hide(false);
		}
		else
		{
			m_btnCheck.Hide(true);
		}
	}
	
	private void ShowBtnNext(bool bShow)
	{
		if (bShow == true)
		{
			m_btnNext.Hide(false);
		}
		else
		{
			m_btnNext.Hide(true);
		}
	}
	
	private void ShowBtnPrevious(bool bShow)
	{
		if (bShow == true)
		{
			m_btnPrevious.Hide(false);
		}
		else
		{
			m_btnPrevious.Hide(true);
		}
	}

	//--------------
	// Button Event
	//--------------

    private void OnBtnPrevious()
	{
        // Steps back 4→3→2→1. Other states ignore Previous.
        if (m_curState == TUTORIAL_STATE.CASTING2)
        {
            SetCasting1();
        }
		else if (m_curState == TUTORIAL_STATE.CASTING3)
		{
			SetCasting2();
		}
        else if (m_curState == TUTORIAL_STATE.CASTING4)
        {
            SetCasting3();
        }
	}
	
	/// <summary>
	/// Steps forward 1→2→3→4. Other states ignore Next.
	/// </summary>
	private void OnBtnNext()
	{
		if (m_curState == TUTORIAL_STATE.CASTING1)
		{
			SetCasting2();
		}
        else if (m_curState == TUTORIAL_STATE.CASTING2)
        {
            SetCasting3();
        }
		else if (m_curState == TUTORIAL_STATE.CASTING3)
		{
			SetCasting4();
		}
	}
	
	private void OnBtnX()
	{
        // Only the last casting step notifies the parent. Any state then destroys the popup.
        if (m_curState == TUTORIAL_STATE.CASTING4)
        {
            if (m_parent != null)
                m_parent.SendMessage("ClosedTutorial");
        }

        DelInstance();
	}
	
	private void OnBtnClose()
	{
		if (m_curState == TUTORIAL_STATE.CASTING4)
		{
            if (m_parent != null)
			    m_parent.SendMessage("ClosedTutorial");
		}

		// The world-map page also notifies the parent when closed this way, but not through X.
		if (m_curState == TUTORIAL_STATE.WORLDMAP)
		{
            if (m_parent != null)
			    m_parent.SendMessage("ClosedTutorial");
		}

        DelInstance();
	}

    private void OnBtnCheck()
    {
        // Toggles the check and writes 1 or 0 to the current topic's key. Pressing it twice on the
        // aquarium page leaves TutorialAquarium at 0. On casting steps 1–3, or step 4 in OPTION
        // mode, no key is written.
        m_bCheck = !m_bCheck;
        if (m_bCheck == true)
        {
            m_CheckedImg.Hide(false);
        }
        else
        {
            m_CheckedImg.Hide(true);
        }

		int nCheck = 0;

		if (m_bCheck == true)
		{
			nCheck = 1;
		}

        if (m_curState == TUTORIAL_STATE.GAMEMAIN)
        {
			PlayerPrefs.SetInt("TutorialGameMain", nCheck);
        }
        else if (m_curState == TUTORIAL_STATE.WORLDMAP)
        {
			PlayerPrefs.SetInt("TutorialWorldMap", nCheck);
		}
		else if (m_curState == TUTORIAL_STATE.CASTING4)
		{
			if (m_bOption == false)
            {
                PlayerPrefs.SetInt("TutorialCasting", nCheck);
            }
		}
		else if (m_curState == TUTORIAL_STATE.AQUARIUM)
		{
			PlayerPrefs.SetInt("TutorialAquarium", nCheck);
		}
		else if (m_curState == TUTORIAL_STATE.MYBAG)
		{
			PlayerPrefs.SetInt("TutorialMyBag", nCheck);
		}

		// Writes the PlayerPrefs change to storage now.
		PlayerPrefs.Save();
    }

	private void ReleaseHandler()
	{
		m_titleText = null;
		m_countText1 = null;
		m_countText2 = null;
		m_countText3 = null;
		m_contentImg = null;
		m_castingImg = null;
		m_contentText1 = null;
		m_contentText2 = null;
		m_contentText3 = null;
		
		m_btnX = null;
		m_btnNext = null;
		m_btnPrevious = null;
		m_btnClose = null;
		m_btnCheck = null;
		
		m_CheckedImg = null;
		m_checkGroup = null;
		m_ContentArea = null;
		m_TitleArea = null;
	}

}

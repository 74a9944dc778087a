/*
 * Drives a sprite-based fishing play screen. Start records the full sizes of the life, tension and
 * distance bars and the marker position, hides every button except menu-open, and starts the reel
 * timer. Each Update redraws the bars at fixed rates. Then, unless the background group blocks
 * input, it turns the reel one step when the reel background is pressed. The reel turns at most
 * once per timer interval, and the popup's OK, Main, World and Game buttons all just hide it.
 */
using UnityEngine;

public class PlayUI_old : MonoBehaviour
{
	public UIButton m_buttonHooking = null;
	public UIButton m_buttonCasting = null;
	public UIButton m_buttonPause = null;
	public UIButton m_buttonMenuOpen = null;
	public UIButton m_buttonMenuClose = null;
	public PackedSprite m_lifeBar = null;
	public PackedSprite m_tensionBar = null;
	public PackedSprite m_distanceBar = null;
	public PackedSprite m_distanceMarker = null;
	public PackedSprite m_reel = null;
	public PackedSprite m_reelBackground = null;
	public PackedSprite m_animationFlip = null;
	public UIGroup m_UIBackground = null;
	public PopupPlay m_popupPlay = null;
	public Camera m_camera = null;

	/// <summary>
	/// These are the full bar sizes, captured once in Start. The Update methods scale these saved
	/// values, so repeated calls do not compound.
	/// </summary>
	protected int m_lifeBarHeight;
	protected int m_tensionBarWidth;
	protected int m_distanceBarWidth;
	protected Vector3 m_vecDistanceMarker;
	/// <summary>
	/// This interval is handed to m_elapse in Start, and the degree value is added to the reel's z
	/// angle on each step.
	/// </summary>
	protected float m_reelRotationInterval = 0.02f;
	protected float m_reelRotationDegree = -18f;
	protected CElapse m_elapse = new CElapse();

	/// <summary>
	/// Setting this changes the timer directly; m_reelRotationInterval keeps its old value.
	/// </summary>
	public float ReelInterval
	{
		set { m_elapse.SetInterval(value); }
	}

	public float ReelRotation
	{
		get { return m_reelRotationDegree; }
		set { m_reelRotationDegree = value; }
	}

	// Use this for initialization
	void Start ()
	{
		m_lifeBarHeight = (int)m_lifeBar.height;
		m_tensionBarWidth = (int)m_tensionBar.width;
		m_distanceBarWidth = (int)m_distanceBar.width;
		m_vecDistanceMarker = m_distanceMarker.transform.position;

		ShowReel(true);

		m_buttonHooking.Hide(true);
		m_buttonCasting.Hide(true);
		m_buttonPause.Hide(true);
		m_buttonMenuOpen.Hide(false);
		m_buttonMenuClose.Hide(true);

		m_popupPlay.SetPosition(new Vector3(0f, 0f, 0f));

		m_elapse.SetInterval(m_reelRotationInterval);
		m_elapse.Start();
	}
	
	// Update is called once per frame
	void Update ()
	{
		UpdateDistanceBar(1f);
		UpdateTensionBar(0.5f);
		UpdateLifeBar(0.7f);

		if(m_UIBackground.m_block)
			return;

		// Mouse0 counts on every frame it is held, but a touch counts only on the frame it begins.
		// A held mouse therefore keeps reeling at the timer rate, while a touch reels at most
		// once.
		bool pressed = Input.GetKey(KeyCode.Mouse0)
					|| (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began);
		if(pressed)
		{
			GameObject clicked = CUtility.GetClickedObject(m_camera);
			if(null != clicked && clicked.name == m_reelBackground.name)
			{
				OnReeling();
			}
		}
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(100f, 10f, 100f, 50f), "popup"))
		{
			m_popupPlay.Show();
		}
	}

	void UpdateReelRotation(float degree)
	{
		// The timer gates each step: the angle changes only after the interval has elapsed, and
		// then the timer is reset. Presses that come faster than the interval are dropped.
		if(!m_elapse.IsTriggered())
			return;

		Vector3 angles = m_reel.transform.localEulerAngles;
		angles.z += degree;
		m_reel.transform.localEulerAngles = angles;
		m_elapse.Reset();
	}

	void UpdateLifeBar(float rate)
	{
		int height = (int)(m_lifeBarHeight * rate + 0.5f);
		CUtility.SetRect(m_lifeBar, 0, 0, (int)m_lifeBar.width, height);
	}

	void UpdateTensionBar(float rate)
	{
		// Adding 0.5 before the int cast rounds to the nearest value. For example, a width of 45
		// at rate 0.5 gives 22.5 + 0.5 = 23.
		int width = (int)(m_tensionBarWidth * rate + 0.5f);
		CUtility.SetRect(m_tensionBar, 0, 0, width, (int)m_tensionBar.height);
	}

	void UpdateDistanceBar(float rate)
	{
		int width = (int)(m_distanceBarWidth * rate + 0.5f);
		CUtility.SetRect(m_distanceBar, 0, 0, width, (int)m_distanceBar.height);

		float barX = m_distanceBar.transform.position.x;
		// These branches keep the marker on the bar. Under 4 units of fill it sits 3 past the fill
		// end. Within 4 of full it is pinned 14 before the bar's end. Otherwise it follows the
		// fill end. For example, a full width of 200 at rate 1 gives 200 > 196, so x = barX + 186.
		if(width < 4)
			m_vecDistanceMarker.x = barX + width + 3f;
		else if(m_distanceBarWidth - 4 < width)
			m_vecDistanceMarker.x = barX + m_distanceBarWidth - 14f;
		else
			m_vecDistanceMarker.x = barX + width;

		m_distanceMarker.transform.position = m_vecDistanceMarker;
	}

	void OnButtonHooking()
	{
	}

	void OnButtonCasting()
	{
	}

	void OnButtonPause()
	{
	}

	void OnButtonMenuOpen()
	{
	}

	void OnButtonMenuClose()
	{
	}

	void OnReeling()
	{
		UpdateReelRotation(m_reelRotationDegree);
	}

	void ShowReel(bool show)
	{
		m_reel.gameObject.SetActiveRecursively(show);
		m_reelBackground.gameObject.SetActiveRecursively(show);
	}

	void OnButtonOK()
	{
		m_popupPlay.Hide();
	}

	void OnButtonMain()
	{
		m_popupPlay.Hide();
	}

	void OnButtonWorld()
	{
		m_popupPlay.Hide();
	}

	void OnButtonGame()
	{
		m_popupPlay.Hide();
	}
}

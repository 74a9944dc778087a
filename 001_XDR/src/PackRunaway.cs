/*
 * Shows a single-instance popup loaded from a prefab by Create and tracked in s_instance until
 * Destroy or OnDestroy clears it. One Create overload fills a fish view with name, size to two
 * decimals, a grade frame and a star rating from SetRare. The other fills a trash view with only a
 * name and hides the grade. Both wire the OK button to the given receiver and show a random tip
 * through ShowTip.
 */
using System;
using UnityEngine;

public class PackRunaway : MonoBehaviourPack 
{
	protected static PackRunaway s_instance = null;
	public static PackRunaway instance{get{return s_instance;}}

	public CAlign				m_tip;
	public CAlign				m_fishInfo;
	public SpriteText			m_textFishName;
	public SpriteText			m_textFishSize;
	public PackedSprite			m_fishGrade;
	public SpriteText			m_textTip;
	public UIButtonScaleEx		m_OKButton;
	public SpriteText			m_textOKButton;

	public PackedSprite[]		m_stars;

	public GameObject			m_effectGetItemReleaseFish;

	
	public 		override 	void 			Awake()
	{
		base.Awake();

		// Awake runs during instantiation, so all stars and the effect start hidden before
		// SetupFish; SetRare turns on only the stars it needs, and trash items keep none.
		foreach(PackedSprite star in m_stars)
		{
			star	.gameObject	.SetActiveRecursively( false );
		}
		m_effectGetItemReleaseFish	.gameObject	.SetActiveRecursively( false );
	}

	public override void Start()
	{
		base.Start();
	}

	public static 	bool 			IsExist()			{if(null == s_instance) {return false;}return true;}

	public static 	PackRunaway Create( Transform parent )
	{
		
		UnityEngine.Object	temp		= Resources.Load("Prefab/Pack/Pack Runaway");
		s_instance			= CUtility.Instantiate<PackRunaway>(temp);
		s_instance.transform.parent		= parent;
		temp				= null;
		return s_instance;
	}

	public static PackRunaway Create(Transform parent, Camera cam, UIInputEx recv, 
		string fishName, float fishSize, int fishSizeGrade, int rare)
	{
		PackRunaway ret	= Create(parent);
		ret.SetupFish(cam, recv, fishName, fishSize, fishSizeGrade, rare);
		return ret;
	}
	public static PackRunaway Create(Transform parent, Camera cam, UIInputEx recv,
		string name)
	{
		PackRunaway ret	= Create(parent);
		ret.SetupTrash(cam, recv, name);
		return ret;
	}

	public static 	void 			Destroy()		
	{
		GameObject.Destroy(s_instance.gameObject);
		s_instance			= null;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		// Clears only when this object is the tracked one, so an older popup being destroyed
		// leaves a newer reference alone.
		if((null != s_instance) && (s_instance == this as PackRunaway)) {
			s_instance			= null;
		}
	}

	// ****************************************************
	private void SetupFish(Camera cam, UIInputEx recv, string fishName, float fishSize, int fishSizeGrade, int rare)
	{
		m_tip			.SetCamera( cam		);
		m_fishInfo		.SetCamera( cam		);
		// Pressing OK is routed to the receiver passed to Create.
		m_OKButton		.scriptToInvokeEx	= recv;
		m_textFishName	.Text				= fishName;
		m_textFishSize	.Text				= fishSize.ToString("F2") + "cm";
		CUtility		.SetFrame( m_fishGrade, fishSizeGrade );
		m_textOKButton	.Text				= "OK";

		ShowTip();
		SetRare( rare );
	}
	private void SetupTrash(Camera cam, UIInputEx recv, string name)
	{
		m_OKButton		.scriptToInvokeEx	= recv;
		m_textFishName	.Text				= name;
		m_textFishSize	.Text				= string.Empty;
		m_fishGrade		.gameObject			.SetActiveRecursively( false );
		m_textOKButton	.Text				= "OK";

		ShowTip();
	}
	public void ShowOK(bool show)
	{
		m_OKButton.Hide( !show );
	}
	private void ShowTip()
	{
		int count			= GameString.strGameTip.Length;
		// Range with int arguments excludes the upper bound, so the index stays inside strGameTip.
		int random			= UnityEngine.Random.Range(0, count);

		Color color1		= Color.white;
		Color color2		= new Color(1f, 0.8f, 0f, 1f);
		string sTMP			= GameString.strGameTip[random];
		if(sTMP.Contains("[") == true) {
			// 색변이가 있으면...
			string[] tipColorSep = sTMP.Split(new char[]{'[', ']'});
			if(tipColorSep.Length == 3) {
				m_textTip.Text	= tipColorSep[0] + color2 + tipColorSep[1] + color1 + tipColorSep[2];
			}
			else {
				m_textTip.Text	= sTMP;
			}
		}
		else {
			m_textTip.Text		= sTMP;
		}
	}
	public void	HideTip()
	{
		m_tip.gameObject.SetActiveRecursively ( false );
	}

	private void SetRare(int rare)
	{
		// Clamps rare to 1 through 25, the range that five stars times five steps cover.
		if(rare < 1) {
			rare	= 1;
		}
		else if(rare > 25) {
			rare	= 25;
		}
		const int	MAX_COUNT		= 5;
		int			starFrame		= 0;
		int			effectIndex		= 0;

		// Example: rare 7 gives starFrame (6 % 5) + 1 = 2 and effectIndex 6 / 5 = 1, so two stars
		// show on frame 1; rare 1 to 5 leaves effectIndex 0 and keeps the stars' current frame.
		// m_stars needs at least five entries.
		starFrame	= (rare - 1) % MAX_COUNT;
		starFrame	+= 1;
		effectIndex	= (rare - 1) / MAX_COUNT;

		

		for(int i = 0; i < starFrame; i++) {
			m_stars[i].gameObject.SetActiveRecursively( true );
			if(effectIndex >0) {
				CUtility.SetFrame( m_stars[i], effectIndex );
			}
			
		}

	}


	
}

/*
 * Shows the result screen after a fish or an item is landed and plays its reveal animation. Static
 * Create overloads load the prefab, store it as the single instance and pick a setup path.
 * LandingSetupAll runs a chain of coroutines: rarity stars, then rolling size digits, then the XP
 * count-up (with or without a level-up wrap), then the record and mark effects. The last step
 * tells GUIManager that the effect has ended. Coroutines started by name can be cut short from the
 * Fishing and Map buttons through SoundCountingStop.
 */
using System;
using System.Collections;
using UnityEngine;

public class PackLanding : MonoBehaviourPack
{
	public CAlign m_layoutLeft;
	public CAlign m_layoutRight;
	public GameObject m_objectFishLeft;
	public GameObject m_objectFishRight;
	public GameObject m_objectItemLeft;
	public GameObject m_objectItemRight;
	public GameObject m_objectRightDefault;
	public UIButtonScaleEx m_buttonFishing;
	public UIButtonScaleEx m_buttonTouch;
	public UIButtonScaleEx m_buttonReleaseFish;
	public PackedSprite[] m_stars;
	public PackedSprite m_imageSize;
	public UIProgressBar m_progressBarExp;
	public GameObject m_imageNew;
	public PackedSprite m_imageBreakMyRec;
	public PackedSprite m_imageBig;
	public PackedSprite m_imgBoss;
	public GameObject m_imgBossBG;
	public GameObject m_imgNormalBG;
	public SpriteText m_textFishName;
	public SpriteText m_textSize;
	public SpriteText m_textExpGet;
	public SpriteText m_textExp;
	public SpriteText m_textLevel;
	public SpriteText m_textRecordUser;
	public SpriteText m_textRecordSize;
	public GameObject m_trophy;
	public GameObject m_trophyBG;
	public int m_moneyNewRecord;
	/// <summary>
	/// Colours for the current and gained XP; the code shown never reads them.
	/// </summary>
	public Color m_colorExpNow = new Color(1f, 0f, 0f, 1f);
	public Color m_colorExp = new Color(0f, 0f, 0f, 1f);
	public SpriteText m_textTouchUpper;
	public SpriteText m_textTouchBottom;
	public UIButtonScaleEx m_btnFacebook;
	/// <summary>
	/// Camera handed in by Create and the setup methods, which also pass it to both layout
	/// aligners.
	/// </summary>
	private Camera m_camera;
	private float m_fStartTime;
	private float m_fdiv;
	private float m_fFishSize;
	private bool m_bStartSizeAni;
	private bool m_bStartExpAni;
	private int m_nGainExp;
	private int m_nGaugeWidth;
	private bool m_bGaugeStart;
	/// <summary>
	/// Rarity from the fish type master; StartEffectRareStar clamps it to 1..25.
	/// </summary>
	private int m_nRareRatio;
	private int m_nFishSizeGrade;
	private bool m_bNew;
	private bool m_bBig;
	/// <summary>
	/// Base XP gained for this catch, before the multiplier; the count-up divides it by
	/// m_expProgressSpeed to get its step.
	/// </summary>
	private int m_nExp;
	private bool m_bIsItemLanding;
	private bool m_bLevelUp;
	/// <summary>
	/// Bar position and bar maximum before the gain, used only on the level-up path.
	/// </summary>
	private int m_prevExp;
	private int m_prevMaxExp;
	private int m_nBasicValueForSec = 125;
	private int m_nStartCnt = 150;
	private float m_fLimitTime = 1.5f;
	/// <summary>
	/// XP multiplier. Only exactly 2, 3, 4 or 5 show a badge and scale the count-up; any other
	/// value counts as 1.
	/// </summary>
	private float m_fExpAddRatio = 1f;
	private bool m_bCollectable = true;
	private float m_gaugeDelayTime = 0.01f;
	private float m_numRollingDelayTime = 0.05f;
	private bool m_bBoss;
	/// <summary>
	/// Number of steps the base XP is split into during the count-up; 60 XP gives a step of 3.
	/// </summary>
	private int m_expProgressSpeed = 20;
	private bool m_bStartAnimation;
	private bool m_bLeftItemAni;
	/// <summary>
	/// Gauge position in XP units that the count-up moves forward; on a level-up it wraps back
	/// toward zero at m_prevMaxExp.
	/// </summary>
	private int m_currExpProgressPos;
	private int m_maxExpProgressPos;
	private bool m_bBreakPersnalRecord;
	private bool m_bBreakWorldRecord;
	/// <summary>
	/// Set while a screenshot for the share popup is pending, so repeated taps start only one
	/// capture; SetCaptureFlag clears it.
	/// </summary>
	private bool m_bCaptured;
	public GameObject m_exp2x;
	public GameObject m_exp3x;
	public GameObject m_exp4x;
	public GameObject m_exp5x;
	[HideInInspector]
	public bool m_bShowFishingButton = true;
	/// <summary>
	/// Wanted visibility of the release button, kept apart from ShowButtons so hiding all buttons
	/// does not lose it.
	/// </summary>
	protected bool m_isEnableReleaseFish = true;
	/// <summary>
	/// Single live instance, set by Create and cleared by Destroy or by OnDestroy of that same
	/// object.
	/// </summary>
	protected static PackLanding s_instance = null;

	public static PackLanding instance
	{
		get
		{
			return PackLanding.s_instance;
		}
	}

	public override void Awake()
	{
		base.Awake();
	}

	public override void Start()
	{
		base.Start();
		this.m_btnFacebook.gameObject.SetActiveRecursively(true);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		// Clears the static only when it points at this object, so destroying an older copy does
		// not orphan a newer one.
		if (null != PackLanding.s_instance && PackLanding.s_instance == this)
		{
			PackLanding.s_instance = null;
		}
	}

	public static bool IsExist()
	{
		return !(null == PackLanding.s_instance);
	}

	/// <summary>
	/// Every other overload goes through here, so s_instance always points at the newest landing
	/// screen. Any earlier instance stays in the scene unless Destroy was called first.
	/// </summary>
	public static PackLanding Create(Transform parent)
	{
		UnityEngine.Object original = Resources.Load("Prefab/Pack/Pack Landing");
		PackLanding.s_instance = CUtility.Instantiate<PackLanding>(original);
		PackLanding.s_instance.transform.parent = parent;
		original = null;
		return PackLanding.s_instance;
	}

	/// <summary>
	/// Item landing: no stars, size or XP animation runs; SetupItem only fills the tap-to-open
	/// panel.
	/// </summary>
	public static PackLanding Create(Transform parent, Camera cam, UIInputEx recv, int nFishId, bool showButtons)
	{
		PackLanding packLanding = PackLanding.Create(parent);
		PackLanding.s_instance.m_camera = cam;
		packLanding.SetupItem(cam, recv, nFishId, showButtons);
		return packLanding;
	}

	/// <summary>
	/// Full fish landing with the XP and mark animation. The record flags and reward are assigned
	/// after LandingSetupAll because its DoReadyForLanding resets the flags to false. The
	/// coroutines read them only after several waits, so setting them here is still in time. When
	/// showButtons is true the buttons keep their prefab state.
	/// </summary>
	public static PackLanding Create(Transform parent, Camera cam, UIInputEx recv, NetUser user, int fishID, float size, bool bNew, bool bBig, int nExp, int sizeGrade, float addExpRatio, bool bLevelUp = false, int nPrevEP = 0, int nPrevMaxEP = 0, bool showButtons = true, bool bBreakPersnalRecord = false, bool bBreakWorldRecord = false, int rewardGold = 0)
	{
		PackLanding packLanding = PackLanding.Create(parent);
		packLanding.LandingSetupAll(cam, recv, user, fishID, size, bNew, bBig, nExp, sizeGrade, addExpRatio, bLevelUp, nPrevEP, nPrevMaxEP);
		PackLanding.s_instance.m_camera = cam;
		if (!showButtons)
		{
			packLanding.ShowButtons(showButtons);
		}
		packLanding.m_bBreakPersnalRecord = bBreakPersnalRecord;
		packLanding.m_bBreakWorldRecord = bBreakWorldRecord;
		packLanding.m_moneyNewRecord = rewardGold;
		return packLanding;
	}

	/// <summary>
	/// Fish landing without an XP gain. It uses SetupFish, which never sets m_nExp, so the gauge
	/// starts from the user's full EP minus whatever m_nExp already holds (zero on a fresh
	/// instance).
	/// </summary>
	public static PackLanding Create(Transform parent, Camera cam, UIInputEx recv, NetUser user, int fishID, float size, int sizeGrade, bool showButtons)
	{
		PackLanding packLanding = PackLanding.Create(parent);
		PackLanding.s_instance.m_camera = cam;
		if (!showButtons)
		{
			packLanding.ShowButtons(showButtons);
		}
		packLanding.SetupFish(cam, recv, user, fishID, size, sizeGrade);
		return packLanding;
	}

	public static void Destroy()
	{
		if (null != PackLanding.s_instance)
		{
			UnityEngine.Object.Destroy(PackLanding.s_instance.gameObject);
			PackLanding.s_instance = null;
		}
	}

	/// <summary>
	/// Hides every optional element and clears both record flags, so each setup path starts from a
	/// blank panel before it turns on only what it needs.
	/// </summary>
	private void DoReadyForLanding()
	{
		this.m_bBreakPersnalRecord = false;
		this.m_bBreakWorldRecord = false;
		this.m_objectFishLeft.SetActiveRecursively(false);
		this.m_objectItemLeft.SetActiveRecursively(false);
		this.m_objectItemRight.SetActiveRecursively(false);
		this.m_imageSize.gameObject.SetActiveRecursively(false);
		this.m_imgBoss.gameObject.SetActiveRecursively(false);
		this.m_textRecordSize.gameObject.SetActiveRecursively(false);
		this.m_textRecordUser.gameObject.SetActiveRecursively(false);
		this.m_trophy.gameObject.SetActiveRecursively(false);
		this.m_trophyBG.gameObject.SetActiveRecursively(false);
		PackedSprite[] stars = this.m_stars;
		for (int i = 0; i < stars.Length; i++)
		{
			PackedSprite packedSprite = stars[i];
			packedSprite.gameObject.SetActiveRecursively(false);
		}
		this.ShowTotalEXPText(false);
		this.m_exp2x.SetActiveRecursively(false);
		this.m_exp3x.SetActiveRecursively(false);
		this.m_exp4x.SetActiveRecursively(false);
		this.m_exp5x.SetActiveRecursively(false);
	}

	public void SetupItem(Camera cam, UIInputEx recv, int nFishId, bool showButtons)
	{
		this.m_camera = cam;
		this.DoReadyForLanding();
		this.ShowButtons(showButtons);
		this.m_objectFishRight.SetActiveRecursively(false);
		this.m_layoutLeft.SetCamera(cam);
		this.m_layoutRight.SetCamera(cam);
		// Taps on the item are routed to the caller's receiver instead of the fishing button.
		this.m_buttonTouch.scriptToInvokeEx = recv;
		this.m_bIsItemLanding = true;
		_FISH_MAST master = FishData.GetMaster(nFishId);
		_FISH_TYPE_MAST typeMaster = FishData.GetTypeMaster(master.nFishType);
		this.m_objectItemLeft.gameObject.SetActiveRecursively(true);
		this.m_objectItemRight.gameObject.SetActiveRecursively(true);
		this.m_textTouchUpper.Text = typeMaster.strFishName;
		this.m_textTouchBottom.Text = "Tap it to open!";
	}

	public void SetupFish(Camera cam, UIInputEx recv, NetUser user, int fishID, float size, int sizeGrade)
	{
		this.m_camera = cam;
		this.DoReadyForLanding();
		this.m_layoutLeft.SetCamera(cam);
		this.m_layoutRight.SetCamera(cam);
		this.m_buttonFishing.scriptToInvokeEx = recv;
		_FISH_MAST master = FishData.GetMaster(fishID);
		_FISH_TYPE_MAST typeMaster = FishData.GetTypeMaster(master.nFishType);
		this.m_nRareRatio = (int)typeMaster.nRareRatio;
		this.m_nFishSizeGrade = sizeGrade;
		this.m_bCollectable = typeMaster.bCollection;
		// Starting gauge position is the EP before this catch; with m_nExp at zero it is simply
		// the current EP.
		this.m_currExpProgressPos = (int)user.m_userInfo.nEP - this.m_nExp;
		this.SetEXPProgressImm((float)this.m_currExpProgressPos, (float)GameGlobal.me.m_userInfo.nNextLevelUpEP);
		this.m_textFishName.Text = typeMaster.strFishName;
		this.m_fFishSize = size;
		base.StartCoroutine(this.StartEffectRareStar(this.m_nRareRatio));
	}

	public void LandingSetupAll(Camera cam, UIInputEx recv, NetUser user, int fishID, float size, bool bNew, bool bBig, int nExp, int sizeGrade, float expAddRatio, bool bLevelUp, int prevEXP, int prevMaxEXP)
	{
		this.DoReadyForLanding();
		this.m_layoutLeft.SetCamera(cam);
		this.m_layoutRight.SetCamera(cam);
		this.m_camera = cam;
		this.m_buttonFishing.scriptToInvokeEx = recv;
		this.m_bNew = bNew;
		this.m_bBig = bBig;
		this.m_nExp = nExp;
		this.m_nFishSizeGrade = sizeGrade;
		this.m_fExpAddRatio = expAddRatio;
		this.m_bLevelUp = bLevelUp;
		this.m_prevExp = prevEXP;
		this.m_prevMaxExp = prevMaxEXP;
		this.SetNew(this.m_bNew);
		_FISH_MAST master = FishData.GetMaster(fishID);
		_FISH_TYPE_MAST typeMaster = FishData.GetTypeMaster(master.nFishType);
		this.m_nRareRatio = (int)typeMaster.nRareRatio;
		this.m_bCollectable = typeMaster.bCollection;
		// The fishery point is looked up but not used further in this method.
		_FISHING_FisheryPointMastInfo fisheryPoint = RegionData.GetFisheryPoint(GameState.m_selectedFisheryPoint);
		this.m_bBoss = FishManager.GetInstance().IsBossFish();
		if (this.m_bBoss)
		{
			this.m_imgBossBG.SetActiveRecursively(true);
			this.m_imgNormalBG.SetActiveRecursively(false);
			if (FishManager.GetInstance().GetFightingFish() != null)
			{
				// Puts the boss backdrop at the fighting fish's position, shifted on z and x, so
				// it sits behind that fish.
				Vector3 position = FishManager.GetInstance().GetFightingFish().transform.position;
				position.z += 10f;
				position.x -= 1f;
				this.m_imgBossBG.transform.position = position;
			}
		}
		else
		{
			this.m_imgBossBG.SetActiveRecursively(false);
			this.m_imgNormalBG.SetActiveRecursively(true);
		}
		// Without a level-up the bar starts at EP minus the gain, measured against the current
		// level's need. With a level-up it starts at the saved previous EP and previous maximum,
		// because the current values already belong to the new level.
		if (!this.m_bLevelUp)
		{
			this.m_currExpProgressPos = (int)user.m_userInfo.nEP - this.m_nExp;
			this.SetEXPProgressImm((float)this.m_currExpProgressPos, (float)GameGlobal.me.m_userInfo.nNextLevelUpEP);
		}
		else
		{
			this.m_currExpProgressPos = this.m_prevExp;
			this.SetEXPProgressImm((float)this.m_currExpProgressPos, (float)this.m_prevMaxExp);
		}
		this.m_textFishName.Text = typeMaster.strFishName;
		this.m_fFishSize = size;
		this.SetGetExpText(string.Empty);
		this.m_bStartAnimation = true;
		this.m_fStartTime = Time.time;
		if (!this.m_bLevelUp)
		{
			this.m_textLevel.Text = "Lv." + GameGlobal.me.m_userInfo.nLevel.ToString();
		}
		else
		{
			// The level label first shows one level below the stored level. _startEffectXPLvUp
			// switches it to the stored level when the gauge wraps.
			this.m_textLevel.Text = "Lv." + (GameGlobal.me.m_userInfo.nLevel - 1u).ToString();
		}
		base.StartCoroutine(this.StartEffectRareStar(this.m_nRareRatio));
	}

	/// <summary>
	/// Without immediate, the flag is only stored and takes effect at the next ShowButtons(true).
	/// </summary>
	public void SetEnableFishRelease(bool enable, bool immediate = false)
	{
		this.m_isEnableReleaseFish = enable;
		if (immediate)
		{
			this.SetEnableReleaseFishButton(this.m_isEnableReleaseFish);
		}
	}

	public void SetSizeRecord(string userName, float size)
	{
		this.m_textRecordUser.gameObject.SetActiveRecursively(true);
		this.m_textRecordSize.gameObject.SetActiveRecursively(true);
		this.m_textRecordUser.Text = userName;
		this.m_textRecordSize.Text = size.ToString("F2") + " cm";
		this.m_textRecordUser.gameObject.SetActiveRecursively(false);
		this.m_textRecordSize.gameObject.SetActiveRecursively(false);
	}

	private void ShowTotalEXPText(bool show)
	{
		if (show)
		{
			Color color = new Color(48f / 255f, 48f / 255f, 48f / 255f, 1f);
			Color color2 = new Color(113f / 255f, 113f / 255f, 113f / 255f, 1f);
			Color color3 = Color.black;
			this.m_textExp.gameObject.SetActiveRecursively(true);
			this.m_textExp.Text = string.Concat(new object[]
			{
				string.Empty,
				color,
				GameGlobal.me.m_userInfo.nEP,
				color3,
				"/",
				color2,
				GameGlobal.me.m_userInfo.nNextLevelUpEP
			});
		}
		else
		{
			this.m_textExp.gameObject.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Started as an IEnumerator rather than by name, so SoundCountingStop cannot stop it. It
	/// always plays the landing animation and at least one star before it hands over to
	/// StartEffectFishSize.
	/// </summary>
	private IEnumerator StartEffectRareStar(int rare)
	{
		FishManager.GetInstance().PlayLandingAnimation();
		if (rare < 1)
		{
			rare = 1;
		}
		else if (rare > 25)
		{
			rare = 25;
		}
		int rareStarMax = 5;
		int rareStarCount = 0;
		int rareStarFrameNum = 0;
		// Rarity 1..25 maps to 1..5 stars and a sprite frame per group of five. For rare 13:
		// (13-1)%5+1 gives 3 stars, and (13-1)/5 gives frame 2. Frame 0 keeps the prefab's own
		// frame.
		rareStarCount = (rare - 1) % rareStarMax;
		rareStarCount++;
		rareStarFrameNum = (rare - 1) / rareStarMax;
		for (int i = 0; i < rareStarCount; i++)
		{
			this.m_stars[i].gameObject.SetActiveRecursively(true);
			if (rareStarFrameNum > 0)
			{
				CUtility.SetFrame(this.m_stars[i], rareStarFrameNum);
			}
			SoundManager.GetInstance().PlayEx("fish_star", false, false, false, true);
			yield return new WaitForSeconds(0.5f);
		}
		// Started by name so SoundCountingStop can stop the rest of the chain.
		base.StartCoroutine("StartEffectFishSize");
		yield return null;
		yield break;
	}

	private IEnumerator StartEffectFishSize()
	{
		yield return null;
		this.m_textSize.gameObject.SetActiveRecursively(true);
		SoundManager.GetInstance().Play("fish_count", true, false, false);
		int rollingNum = 0;
		float rollingTimt = this.m_numRollingDelayTime;
		rollingNum = 0;
		// Warm-up roll through 0..8, one value every m_numRollingDelayTime seconds.
		while (rollingNum < 9)
		{
			this.m_textSize.Text = rollingNum.ToString("F2");
			yield return new WaitForSeconds(rollingTimt);
			rollingNum++;
		}
		// Then the integer part is revealed one digit place at a time. Each place above the ones
		// rolls only when the size reaches it. For 347.5 the ones show 7, the tens roll 17..87
		// then settle on 47, the hundreds roll 147..847 then settle on 347, and the thousands are
		// skipped. The last line shows 347.50.
		int firstNum = (int)this.m_fFishSize % 10;
		this.m_textSize.Text = firstNum.ToString("F2");
		int secondNum = (int)this.m_fFishSize % 100;
		if (secondNum >= 10)
		{
			rollingNum = firstNum + 10;
			while (rollingNum < firstNum + 90)
			{
				this.m_textSize.Text = rollingNum.ToString("F2");
				rollingNum += 10;
				yield return new WaitForSeconds(rollingTimt);
			}
			this.m_textSize.Text = secondNum.ToString("F2");
		}
		int thirdNum = (int)this.m_fFishSize % 1000;
		if (thirdNum >= 100)
		{
			rollingNum = secondNum + 100;
			while (rollingNum < secondNum + 900)
			{
				this.m_textSize.Text = rollingNum.ToString("F2");
				rollingNum += 100;
				yield return new WaitForSeconds(rollingTimt);
			}
			this.m_textSize.Text = thirdNum.ToString("F2");
		}
		int forthNum = (int)this.m_fFishSize % 10000;
		if (forthNum >= 1000)
		{
			rollingNum = thirdNum + 1000;
			while (rollingNum < thirdNum + 9000)
			{
				this.m_textSize.Text = rollingNum.ToString("F2");
				rollingNum += 1000;
				yield return new WaitForSeconds(rollingTimt);
			}
			this.m_textSize.Text = forthNum.ToString("F2");
		}
		this.m_textSize.Text = this.m_fFishSize.ToString("F2");
		SoundManager.GetInstance().Stop("fish_count");
		// Only grades 0..4 show the size badge; any other grade leaves it hidden. The badge is
		// aligned against the fish name before its frame is set to the grade.
		if (this.m_nFishSizeGrade >= 0 && this.m_nFishSizeGrade <= 4)
		{
			this.m_imageSize.gameObject.SetActiveRecursively(true);
			CUtility.AlignParam(this.m_textFishName.transform.position, CUtility.Anchor.RIGHT, new object[]
			{
				0,
				this.m_imageSize,
				4,
				this.m_textFishName
			});
			SoundManager.GetInstance().Play("fish_mark_c", false, false, false);
			CUtility.SetFrame(this.m_imageSize, this.m_nFishSizeGrade);
		}
		this.StartEffectXP();
		yield return null;
		yield break;
	}

	private void StartEffectXP()
	{
		if (!this.m_bLevelUp)
		{
			base.StartCoroutine("_startEffectXP");
		}
		else
		{
			base.StartCoroutine("_startEffectXPLvUp");
		}
	}

	private IEnumerator _startEffectXP()
	{
		yield return null;
		SoundManager.GetInstance().Play("fish_count", true, false, false);
		float currXP = (float)this.m_nExp;
		// The step comes from the base XP before the multiplier, so the multiplied total takes
		// more steps. Base 50 at speed 20 gives a step of 2; with x2 the total is 100, which gives
		// 50 steps and moves the gauge forward by 100.
		int addAmount = (int)currXP / this.m_expProgressSpeed;
		if (addAmount <= 0)
		{
			addAmount = 1;
		}
		if (this.m_fExpAddRatio != 1f)
		{
			if (this.m_fExpAddRatio == 2f)
			{
				this.m_exp2x.SetActiveRecursively(true);
				currXP *= 2f;
			}
			else if (this.m_fExpAddRatio == 3f)
			{
				this.m_exp3x.SetActiveRecursively(true);
				currXP *= 3f;
			}
			else if (this.m_fExpAddRatio == 4f)
			{
				this.m_exp4x.SetActiveRecursively(true);
				currXP *= 4f;
			}
			else if (this.m_fExpAddRatio == 5f)
			{
				this.m_exp5x.SetActiveRecursively(true);
				currXP *= 5f;
			}
		}
		for (int i = 0; i < (int)currXP; i += addAmount)
		{
			this.SetGetExpText(i.ToString());
			this.m_currExpProgressPos += addAmount;
			this.SetEXPProgressImm((float)this.m_currExpProgressPos, (float)GameGlobal.me.m_userInfo.nNextLevelUpEP);
			yield return new WaitForSeconds(this.m_gaugeDelayTime);
		}
		// After the count-up the label shows the base m_nExp value and the total EP text appears.
		// The mark and record effects then start at the same time.
		this.SetGetExpText(this.m_nExp.ToString());
		SoundManager.GetInstance().Stop("fish_count");
		this.ShowTotalEXPText(true);
		base.StartCoroutine(this.StartEffectMark());
		base.StartCoroutine(this.StartRecordEffect());
		// Tells the parent object to show any quest completion; this path checks the static and
		// the parent for null first.
		if (PackLanding.s_instance != null && PackLanding.s_instance.transform.parent != null)
		{
			PackLanding.s_instance.transform.parent.SendMessage("ShowQuestComplete");
		}
		yield return null;
		yield break;
	}

	/// <summary>
	/// Turns the trophy and record texts on every time; the world-record flag adds only the trophy
	/// background.
	/// </summary>
	private IEnumerator StartRecordEffect()
	{
		this.m_trophy.gameObject.SetActiveRecursively(true);
		this.m_textRecordUser.gameObject.SetActiveRecursively(true);
		this.m_textRecordSize.gameObject.SetActiveRecursively(true);
		if (this.m_bBreakWorldRecord)
		{
			this.m_trophyBG.gameObject.SetActiveRecursively(true);
		}
		yield return null;
		yield break;
	}

	private IEnumerator _startEffectXPLvUp()
	{
		yield return null;
		SoundManager.GetInstance().Play("fish_count", true, false, false);
		float currXP = (float)this.m_nExp;
		int addAmount = (int)currXP / this.m_expProgressSpeed;
		if (addAmount <= 0)
		{
			addAmount = 1;
		}
		// The gauge is measured against the previous level's maximum until the position reaches
		// it.
		this.m_maxExpProgressPos = this.m_prevMaxExp;
		if (this.m_fExpAddRatio != 1f)
		{
			if (this.m_fExpAddRatio == 2f)
			{
				this.m_exp2x.SetActiveRecursively(true);
				currXP *= 2f;
			}
			else if (this.m_fExpAddRatio == 3f)
			{
				this.m_exp3x.SetActiveRecursively(true);
				currXP *= 3f;
			}
			else if (this.m_fExpAddRatio == 4f)
			{
				this.m_exp4x.SetActiveRecursively(true);
				currXP *= 4f;
			}
			else if (this.m_fExpAddRatio == 5f)
			{
				this.m_exp5x.SetActiveRecursively(true);
				currXP *= 5f;
			}
		}
		for (int i = 0; i < (int)currXP; i += addAmount)
		{
			this.SetGetExpText(i.ToString());
			this.m_currExpProgressPos += addAmount;
			this.SetEXPProgressImm((float)this.m_currExpProgressPos, (float)this.m_maxExpProgressPos);
			// Level wrap: the leftover over the old maximum carries into the new level, which is
			// measured against the current nNextLevelUpEP. With a previous EP of 90, a maximum of
			// 100 and a step of 5, the second step reaches 100 and the position becomes 0 of the
			// new need. m_prevMaxExp is replaced so a second crossing wraps against the new
			// maximum.
			if (this.m_currExpProgressPos >= this.m_prevMaxExp)
			{
				this.m_currExpProgressPos -= this.m_prevMaxExp;
				this.m_maxExpProgressPos = (int)GameGlobal.me.m_userInfo.nNextLevelUpEP;
				this.m_prevMaxExp = this.m_maxExpProgressPos;
				this.SetEXPProgressImm((float)this.m_currExpProgressPos, (float)this.m_maxExpProgressPos);
				this.m_textLevel.Text = "Lv." + GameGlobal.me.m_userInfo.nLevel.ToString();
			}
			yield return new WaitForSeconds(this.m_gaugeDelayTime);
		}
		this.SetGetExpText(this.m_nExp.ToString());
		this.m_textLevel.Text = "Lv." + GameGlobal.me.m_userInfo.nLevel.ToString();
		// After the loop the bar snaps to the stored EP and need, so stepping by a rounded amount
		// cannot leave it off.
		this.SetEXPProgressImm((float)GameGlobal.me.m_userInfo.nEP, (float)GameGlobal.me.m_userInfo.nNextLevelUpEP);
		SoundManager.GetInstance().Stop("fish_count");
		this.ShowTotalEXPText(true);
		base.StartCoroutine(this.StartEffectMark());
		base.StartCoroutine(this.StartRecordEffect());
		if (PackLanding.s_instance.transform.parent != null)
		{
			PackLanding.s_instance.transform.parent.SendMessage("ShowQuestComplete");
		}
		yield return null;
		yield break;
	}

	/// <summary>
	/// Waits half a second, and another half second when the personal-record mark shows. The boss
	/// or big mark is shown only for collectable fish types. Then it reports the end to GUIManager
	/// whatever the flags were.
	/// </summary>
	private IEnumerator StartEffectMark()
	{
		yield return new WaitForSeconds(0.5f);
		if (this.m_bBreakPersnalRecord)
		{
			this.SetBreakPersnal(true);
			yield return new WaitForSeconds(0.5f);
		}
		else
		{
			this.SetBreakPersnal(false);
		}
		if (this.m_bCollectable)
		{
			if (this.m_bBoss)
			{
				this.SetBoss();
			}
			else
			{
				this.SetBig(this.m_bBig);
			}
		}
		this.SendEffectEndToParent();
		yield return null;
		yield break;
	}

	public void SetNew(bool show)
	{
		if (!show)
		{
			this.m_imageNew.SetActiveRecursively(false);
		}
		else
		{
			this.m_imageNew.gameObject.SetActiveRecursively(true);
			SoundManager.GetInstance().Play("fish_new", false, false, false);
		}
	}

	/// <summary>
	/// The coin effect plays only when the record carried a non-zero gold reward.
	/// </summary>
	public void SetBreakPersnal(bool show)
	{
		if (!show)
		{
			this.m_imageBreakMyRec.gameObject.SetActiveRecursively(false);
		}
		else
		{
			SoundManager.GetInstance().PlayEx("fish_mark", false, false, false, true);
			this.m_imageBreakMyRec.gameObject.SetActiveRecursively(true);
			if (this.m_moneyNewRecord != 0)
			{
				this.ShowCoinParticle((long)this.m_moneyNewRecord);
			}
		}
	}

	public void SetBig(bool show)
	{
		if (!show)
		{
			this.m_imageBig.gameObject.SetActiveRecursively(false);
		}
		else
		{
			SoundManager.GetInstance().PlayEx("fish_mark", false, false, false, true);
			this.m_imageBig.gameObject.SetActiveRecursively(true);
		}
	}

	public void Show(bool show)
	{
		base.gameObject.SetActiveRecursively(show);
	}

	/// <summary>
	/// Only clears m_bLeftItemAni, which the code shown never reads.
	/// </summary>
	public void OnButtonToucn()
	{
		this.m_bLeftItemAni = false;
	}

	/// <summary>
	/// Stops the counting coroutines and their loop sound before handing over, so no sound keeps
	/// looping when the screen changes.
	/// </summary>
	public void OnButtonFishing()
	{
		this.SoundCountingStop();
		GUIManager.GetInstance().OnFishing();
	}

	public void OnButtonMap()
	{
		this.SoundCountingStop();
		GUIManager.GetInstance().OnButtonWorld();
	}

	public void OnButtonReleaseFish()
	{
		GUIManager.GetInstance().OnButtonReleaseFish();
	}

	public override void Update()
	{
		base.Update();
	}

	/// <summary>
	/// Gains below 1 are ignored. Below m_nBasicValueForSec the start count equals the gain, for
	/// example 80 gives 80. Otherwise it is 125 times 1.5, which truncates to 187.
	/// </summary>
	public void SetupExp(int nExp)
	{
		if (nExp < 1)
		{
			return;
		}
		this.m_nGainExp = nExp;
		if (this.m_nGainExp < this.m_nBasicValueForSec)
		{
			this.m_nStartCnt = this.m_nGainExp;
		}
		else
		{
			this.m_nStartCnt = (int)((float)this.m_nBasicValueForSec * this.m_fLimitTime);
		}
		this.m_bStartExpAni = true;
		this.m_fStartTime = Time.time;
	}

	private void SetupExpGauge()
	{
		this.m_fStartTime = Time.time;
		this.m_bGaugeStart = true;
		this.m_nStartCnt = (int)((float)this.m_nBasicValueForSec * this.m_fLimitTime);
		SoundManager.GetInstance().Play("fish_reel_2", false, false, false);
	}

	/// <summary>
	/// For a boss it plays the boss sound and shows the boss badge and backdrop.
	/// </summary>
	private void SetBoss()
	{
		if (!this.m_bBoss)
		{
			this.m_imgBoss.gameObject.SetActiveRecursively(false);
			this.m_imgBossBG.gameObject.SetActiveRecursively(false);
			this.SetupExp(this.m_nExp);
			this.SetupExpGauge();
		}
		else
		{
			SoundManager.GetInstance().Play("fish_mark_boss", false, false, false);
			this.m_imgBoss.gameObject.SetActiveRecursively(true);
			this.m_imgBossBG.gameObject.SetActiveRecursively(true);
		}
	}

	private void SendEffectEndToParent()
	{
		if (GUIManager.GetInstance() != null)
		{
			GUIManager.GetInstance().LandingEffectEnd();
		}
	}

	/// <summary>
	/// StopCoroutine with a string stops only coroutines started with the same string, which is why
	/// the chain uses names from StartEffectFishSize onward.
	/// </summary>
	public void SoundCountingStop()
	{
		base.StopCoroutine("StartEffectFishSize");
		base.StopCoroutine("_startEffectXP");
		base.StopCoroutine("_startEffectXPLvUp");
		SoundManager.GetInstance().Stop("fish_count");
		SoundManager.GetInstance().Stop("fish_count");
	}

	private IEnumerator SetEXPProgress(float currXP, float maxXP)
	{
		float targetValue = currXP / maxXP;
		if (targetValue > 1f)
		{
			targetValue = 1f;
		}
		else if (targetValue < 0f)
		{
			targetValue = 0f;
		}
		while (this.m_progressBarExp.Value < targetValue)
		{
			this.m_progressBarExp.Value += 0.03f;
			if (this.m_progressBarExp.Value >= targetValue)
			{
				this.m_progressBarExp.Value = targetValue;
				break;
			}
			yield return new WaitForSeconds(0.1f);
		}
		yield return null;
		yield break;
	}

	/// <summary>
	/// The ratio is clamped to 0..1, so an overfull gauge stays full and a negative start stays
	/// empty. A positive value over a zero maximum gives infinity, which clamps to 1.
	/// </summary>
	private void SetEXPProgressImm(float currXP, float maxXP)
	{
		float num = currXP / maxXP;
		if (num > 1f)
		{
			num = 1f;
		}
		else if (num < 0f)
		{
			num = 0f;
		}
		this.m_progressBarExp.Value = num;
	}

	/// <summary>
	/// Prefixes the number with a colour value and appends "XP".
	/// </summary>
	private void SetGetExpText(string exp)
	{
		Color color = new Color(0f, 124f / 255f, 132f / 255f, 1f);
		this.m_textExpGet.Text = string.Concat(new string[]
		{
			string.Empty,
			color.ToString(),
			exp,
			"XP"
		});
	}

	/// <summary>
	/// Hiding also hides the release button without changing m_isEnableReleaseFish. A later
	/// ShowButtons(true) restores the release button to the stored flag.
	/// </summary>
	public void ShowButtons(bool show)
	{
		this.m_bShowFishingButton = show;
		if (show)
		{
			this.m_buttonFishing.gameObject.SetActiveRecursively(true);
			this.m_buttonReleaseFish.gameObject.SetActiveRecursively(true);
			this.SetEnableReleaseFishButton(this.m_isEnableReleaseFish);
		}
		else
		{
			this.m_buttonFishing.gameObject.SetActiveRecursively(false);
			this.m_buttonReleaseFish.gameObject.SetActiveRecursively(false);
			this.SetEnableReleaseFishButton(false);
		}
	}

	public void SetEnableReleaseFishButton(bool isEnable)
	{
		if (isEnable)
		{
			this.m_buttonReleaseFish.gameObject.SetActive(true);
		}
		else
		{
			this.m_buttonReleaseFish.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Reuses an object named CoinParticle if one exists; otherwise it creates one as a child of
	/// this screen, at 20% and 30% of the GUI camera's screen with z set to 0. The coin count and
	/// sound start only when the particles are not alive and no NumberEffect object exists, so
	/// calls made during playback do nothing.
	/// </summary>
	public void ShowCoinParticle(long money)
	{
		ParticleSystem particleSystem = null;
		GameObject gameObject = GameObject.Find("CoinParticle");
		if (null == gameObject)
		{
			particleSystem = CUtility.Instantiate<ParticleSystem>("Prefab/Effect/CoinParticle");
			particleSystem.gameObject.transform.parent = base.transform;
			Vector2 vector = CUtility.Align2Screen(GUIManager.GetInstance().m_GUICamera, 0.2f, 0.3f);
			Vector3 position = GUIManager.GetInstance().m_GUICamera.ScreenToWorldPoint(new Vector3(vector.x, vector.y, GUIManager.GetInstance().m_GUICamera.transform.position.z));
			position.z = 0f;
			particleSystem.transform.position = position;
		}
		else
		{
			particleSystem = gameObject.GetComponent<ParticleSystem>();
		}
		GameObject gameObject2 = GameObject.Find("NumberEffect");
		if (!particleSystem.IsAlive(true) && null == gameObject2)
		{
			NumberEffect numberEffect = CUtility.Instantiate<NumberEffect>("Prefab/Effect/NumberEffect");
			numberEffect.transform.position = particleSystem.transform.position;
			numberEffect.PlayAnim(money);
			SoundManager.GetInstance().Play("fish_coin", false, false, false);
			particleSystem.Play(true);
		}
	}

	/// <summary>
	/// The capture flag stays set after the capture; only SetCaptureFlag clears it for another
	/// screenshot.
	/// </summary>
	private void OnButtonFacebook()
	{
		if (this.m_bCaptured)
		{
			return;
		}
		this.m_bCaptured = true;
		base.StartCoroutine(this.CaptureScreen());
	}

	public void SetCaptureFlag(bool bCaptured)
	{
		this.m_bCaptured = bCaptured;
	}

	private IEnumerator CaptureScreen()
	{
		// Waiting for the end of the frame lets ReadPixels copy the finished frame. Apply then
		// uploads the pixels before the texture is handed to the share popup, which is moved in
		// front of the GUI camera at its own depth.
		yield return new WaitForEndOfFrame();
		Texture2D texture = new Texture2D(Screen.width, Screen.height);
		Rect source = new Rect(0f, 0f, (float)Screen.width, (float)Screen.height);
		texture.ReadPixels(source, 0, 0, false);
		texture.Apply();
		PopupFacebook.GetInstance().SetImage(base.transform, GUIManager.GetInstance().m_GUICamera, texture);
		Vector3 pos = GUIManager.GetInstance().m_GUICamera.transform.position;
		pos.z = PopupFacebook.GetInstance().transform.localPosition.z;
		PopupFacebook.GetInstance().transform.position = pos;
		yield break;
	}
}

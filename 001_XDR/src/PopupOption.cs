/*
 * Single-instance options popup. Its switches are set from GameGlobal's saved sound and vibration
 * flags, and each toggle writes the new value back to GameGlobal and to PlayerPrefs as a bool
 * string ("True"/"False"). Start registers the popup as a NetFish handler and Destroy removes it,
 * so social-network updates reach OnNetUpdateSocial only while it exists. Other buttons are routed
 * by the end of the clicked object's name to character change, tutorial, support, sign-in or
 * logout.
 */
using UnityEngine;

public class PopupOption : Popup {

	///////////////////////////////////////////////////////////////////////////
	// member

	// for inspector
	public UIButtonSwitch m_btnBgm;
	public UIButtonSwitch m_btnEff;
	public UIButtonSwitch m_btnVib;

	public SpriteText m_staticBgSound;
	public SpriteText m_staticEffSound;
	public SpriteText m_staticVibrate;
	public SpriteText m_staticChar;
	public SpriteText m_staticTutorial;
	public SpriteText m_staticMemberId;
	public SpriteText m_staticCustomerCenter;

	public SpriteText m_textMemberId;
	
	public UIButtonScaleEx m_btnCharacterChange;
	public UIButtonScaleEx m_btnTutorial;
	public UIButtonScaleEx m_btnCustomerCenter;
	public UIButtonScaleEx m_btnLogin;

	///////////////////////////////////////////////////////////////////////////
	// operator

	///////////////////////////////////////////////////////////////////////////
	// instance

	protected static PopupOption m_instance = null;

	/// <summary>
	/// Builds the popup from the prefab on the first call and reuses it until DelInstance clears
	/// the static reference.
	/// </summary>
	public static PopupOption GetInstance() {
		if(null == m_instance) {
			m_instance = CUtility.Instantiate<PopupOption>("Prefab/Popup/Popup Option");
		} else {}
		return m_instance;
	}

	public override void Destroy() {
		base.Destroy();

		// Pairs with the HandlerAdd in Start.
		NetFish.instance.HandlerRemove(this);
	}

	public static void DelInstance() {
		if(null != m_instance) {
			m_instance.Destroy();
			m_instance = null;
		} else {}
	}

	///////////////////////////////////////////////////////////////////////////
	// function
	
	public override void Start() {
		// Registers for network callbacks before any setup. On devices without vibration, the
		// switch is forced off and disabled and the saved setting is ignored.
		NetFish.instance.HandlerAdd(this);

		m_btnBgm.SetValue(GameGlobal.optionBgSound);
		m_btnEff.SetValue(GameGlobal.optionEffectSound);
		if(SystemInfo.supportsVibration) {
			m_btnVib.SetValue(GameGlobal.optionVibration);
		} else {
			m_btnVib.SetValue(false);
			m_btnVib.SetDisable();
		}
		
		m_staticBgSound.Text = "BGM";
		m_staticEffSound.Text = "SFX";
		m_staticVibrate.Text = "Vibrate";
		m_staticChar.Text = "Character";
		m_staticTutorial.Text = "Tutorial";
		m_staticMemberId.Text = "Member No.";
		m_staticCustomerCenter.Text = "Support";
		
		// The member number is filled in only when the local player exists; otherwise the prefab's
		// text stays.
		if(null != GameGlobal.me) m_textMemberId.Text = GameGlobal.me.m_user._number.ToString();
		
		m_btnCharacterChange.m_texts[0].Text = "Change";
		m_btnCharacterChange.scriptToInvokeEx = this;
		
		m_btnTutorial.m_texts[0].Text = "View";
		m_btnTutorial.scriptToInvokeEx = this;
		
		m_btnCustomerCenter.m_texts[0].Text = "Visit";
		m_btnCustomerCenter.scriptToInvokeEx = this;

		m_btnLogin.m_texts[0].Text = "Login";
		m_btnLogin.scriptToInvokeEx = this;
		
		// The Login button is hidden once the player is signed in through the default SNS.
		if(Caramel.instance.SignedinAs(Caramel.SNS.Default)) m_btnLogin.gameObject.SetActiveRecursively(false);
		else m_btnLogin.gameObject.SetActiveRecursively(true);
		
		Curtain.Create(null, transform, 1.0f);
	}

	/// <summary>
	/// Unlike effects and vibration, which only store their flag, BGM changes the volume at once:
	/// full when on, zero when off.
	/// </summary>
	public void OnBtnBgm() {
		bool value = m_btnBgm.GetValue();
		if(value) {
			SoundManager.GetInstance().SetBGMVolume(1.0f);	
		} else {
			SoundManager.GetInstance().SetBGMVolume(0.0f);
		}
		
		PlayerPrefs.SetString("OptionBgSound", value.ToString());
		GameGlobal.optionBgSound = value;
		
		SoundManager.GetInstance().Play("fish_button", false, false, false);
	}
	public void OnBtnEff() {
		bool value = m_btnEff.GetValue();
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		PlayerPrefs.SetString("OptionEffectSound", value.ToString());
		GameGlobal.optionEffectSound = value;
	}
	public void OnBtnVib() {
		bool value = m_btnVib.GetValue();
		SoundManager.GetInstance().Play("fish_button", false, false, false);
		PlayerPrefs.SetString("OptionVibration", value.ToString());
		GameGlobal.optionVibration = value;
	}
	private void OnBtnX() {
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);
		DelInstance();
	}
	/// <summary>
	/// Suffixes are checked in order and the first match wins. The base handler still runs
	/// afterwards, even when DelInstance has destroyed the popup.
	/// </summary>
	public override void OnInputEx(GameObject go) {
		if(go.name.EndsWith("ChangeChar")) {
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			// Changing character closes the options and, if it exists, the main top pack.
			DelInstance();
			
			if(PackGameMainTop.IsExist()) {
				PackGameMainTop.Destroy();
			} else {}
		} else if(go.name.EndsWith("Tutorial")) {
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			// The tutorial opens modally under this popup with its camera, in the OPTION state.
			PopupTutorial.GetInstance().ShowModal(transform, m_align.GetCamera(), PopupTutorial.TUTORIAL_STATE.OPTION);
		} else if(go.name.EndsWith("CustomerCenter")){
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			Caramel.instance.controller.LaunchCustomers();
		} else if(go.name.EndsWith("Login")){
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			Caramel.instance.controller.LaunchSignin(Caramel.SNS.Default);
		} else if(go.name.EndsWith("Logout")) {
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			// Closes the popup, leaves the lobby before logging out, then loads the logo scene.
			DelInstance();
			NetFish.instance.DoLobbyLeave();
			NetFish.instance.DoLogout();
			SceneUtility.LoadLevel("LogoRatingScene");
		}
		
		base.OnInputEx(go);
	}
	
	public void ShowModal(UIInputEx recv) {
		// Shows only when inactive, so a repeated call doesn't replace the receiver.
		if(!gameObject.active) {
			p_recv = recv;
			base.Show();
		}
		return;
	}
	
	public override bool OnNetUpdateSocial(Flavor flavor) {
		// A social update closes the options and hands control to the scene's social-network
		// handler.
		DelInstance();
		SceneUtility.SocialNetworkHandler();
		
		return false;
	}
}

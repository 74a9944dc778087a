/*
 * Drives a debug screen for trying out a character, its fishing rod, a fish and sound by hand.
 * Start prepares a global user with debug item data. OnGUI then draws immediate-mode buttons each
 * frame. These buttons cross-fade clips on the player model's Animation, mirror many of them on
 * the rod through AnimationPlayRod, swap equipment through player.ChangeItem and play fish clips.
 * The fish landing button jumps that clip to its end and raises a flag that LateUpdate consumes
 * once, shifting the fish by the vector from its mouth to its root. The rod Animation is found
 * lazily from the player's rod model and cached in rodAnimationTarget.
 */
using UnityEngine;

public class CharacterTest : MonoBehaviour
{
	const float fadeLength = 0.6f;
	const int typeWidth = 80;
	const int boxWidth = 150;
	const int buttonWidth = 50;
	const int buttonHeight = 30;
	
    public eCharacter gender = eCharacter.Girl;
    /// <summary>
    /// Switched between Girl and Boy by SelectGirl and SelectBoy.
    /// </summary>
    public eCharacter characterType = eCharacter.Girl;
    public Player player;
	public FishAI fishAI;
	public GameObject mouth;

	/// <summary>
	/// Rod Animation, assigned in the Inspector or resolved by AnimationPlayRod from
	/// player.m_rodModel on first use; the rod landing buttons further down use it directly without
	/// that lookup.
	/// </summary>
	public Animation rodAnimationTarget = null;

    // Use this for initialization
    void Start()
    {
        // Created only when absent, because every following line in Start dereferences
        // GameGlobal.me.
        if (GameGlobal.me == null)
            GameGlobal.me = new NetUser();

        // Debug master item data is set up first; only then are the girl's items given to the user
        // and the gender forced to Female.
        ItemData._DebugSetMaster();
        ItemData._DebugPrintMaster();        
        GameGlobal.me._DebugSetItemForGirl();
        
        GameGlobal.me.m_user._gender = User.Gender.Female;
    }

    // Update is called once per frame
    void Update()
    {
    }
	
	/// <summary>
	/// Raised by the fish landing button and cleared after one correction in LateUpdate, so each
	/// press moves the fish at most once.
	/// </summary>
	bool isFishLandingAniStart = false;
	/// <summary>
	/// The flag is set in OnGUI, which runs after LateUpdate, so the correction happens in the next
	/// frame, after animation has sampled the jumped-to end pose of the landing clip.
	/// </summary>
	void LateUpdate()
	{
		if(isFishLandingAniStart)
		{
			Vector3 offset = fishAI.transform.position - fishAI.mouth.transform.position;
			// Translate without a Space argument interprets offset along the fish's local axes.
			fishAI.transform.Translate(offset);
			
			isFishLandingAniStart = false;
		}
	}

    // Character Animation
    void OnGUI()
    {
		if(GUI.Button(new Rect(300, 300, 100, 50), "mouth"))
		{
		}
		else if(GUI.Button(new Rect(400, 300, 100, 50), "mouth move"))
		{
			// Applies the same mouth-to-root shift as LateUpdate at once, without touching any
			// clip.
			Vector3 offset = fishAI.transform.position - fishAI.mouth.transform.position;
			fishAI.transform.Translate(offset);
		}
		
        // The area starts at 0,0, so the absolute Rects of GUI.Button calls inside it land on the
        // same screen points as outside it.
        GUILayout.BeginArea(new Rect(0, 0, 1000, 500));
        
        // anim stays null when player is unassigned; the character buttons below assume a player
        // is set.
        Animation anim = null;
        if (player != null)
            anim = player.GetPlayerModel().GetComponent<Animation>();

		// Only stops the fish's animation target; nothing else about the fight is started.
		if (GUI.Button(new Rect(100, 150, 100, 50), "fight"))
        {
			fishAI.animationTarget.Stop();
        }


        // wid and hei size the animation and rod buttons, while the equipment buttons use a fixed
        // 50 by 30.
        int wid = 110;
        int hei = buttonHeight;
        /// Character Normal
        /// 기본 모션
        GUILayout.BeginHorizontal();
        // Each idle button cross-fades the character clip of its own name, while the rod
        // cross-fades to idle_type1 in all three cases.
        if (GUILayout.Button("idle_type1", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.CrossFade("idle_type1");
            AnimationPlayRod("idle_type1");
        }
        if (GUILayout.Button("idle_type2", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.CrossFade("idle_type2");
            AnimationPlayRod("idle_type1");
        }
        // In an else-if chain, a click on an earlier button skips drawing and checking the later
        // ones for that GUI event: here a click on idle_type3 skips equip_fail0 and equip_fail1.
        if (GUILayout.Button("idle_type3", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.CrossFade("idle_type3");
            AnimationPlayRod("idle_type1");
        }
        else if (GUILayout.Button("equip_fail0", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.CrossFade("equip_fail0");
        }
        else if (GUILayout.Button("equip_fail1", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.CrossFade("equip_fail1");
        }
        if (GUILayout.Button("equip_fail2", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.CrossFade("equip_fail2");
        }
        // Heads a new chain with casting; of the two, only casting also drives the rod.
        if (GUILayout.Button("equip_fail3", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.CrossFade("equip_fail3");
        }
        else if (GUILayout.Button("casting", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.CrossFade("casting");
            AnimationPlayRod("casting");
        }
        GUILayout.EndHorizontal();

        // idle_casting
        GUILayout.BeginHorizontal();
        // Pumping buttons drive character and rod with matching clip names; pumping_center uses
        // Play on the character, cutting in without the cross-fade the other two use.
        if (GUILayout.Button("pumping_left", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.CrossFade("pumping_left");
            AnimationPlayRod("pumping_left");
        }
        if (GUILayout.Button("pumping_center", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.Play("pumping_center");
            AnimationPlayRod("pumping_center");
        }
        if (GUILayout.Button("pumping_right", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.CrossFade("pumping_right");
            AnimationPlayRod("pumping_right");
        }
        GUILayout.EndHorizontal();

        //caching
        GUILayout.BeginHorizontal();
        // Hooking starts the rod before the character; landingfail_strong maps to the rod clip
        // named landingfail.
        if (GUILayout.Button("hooking", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            AnimationPlayRod("hooking");
            anim.CrossFade("hooking");
        }
        else if (GUILayout.Button("landingfail_strong", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.CrossFade("landingfail_strong");
            AnimationPlayRod("landingfail");
        }
        else if (GUILayout.Button("landing", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.CrossFade("landing");
            AnimationPlayRod("landing");
        }
        GUILayout.EndHorizontal();
        
        //idle_type_touch
        GUILayout.BeginHorizontal();
        // The touch clips play on the character only; the rod is left as it is.
        if (GUILayout.Button("idle_type_touch", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.CrossFade("idle_type_touch");
        }
        else if (GUILayout.Button("idle_type_touch_dance", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.CrossFade("idle_type_touch_dance");
        }
        GUILayout.EndHorizontal();

        // 머리
        GUILayout.BeginHorizontal();
        // Each hair button swaps in one fixed item id for the Hair resource type.
        if (GUILayout.Button("1", GUILayout.Width(50), GUILayout.Height(30)))
        {
            player.ChangeItem(eResourceType.Hair, 2001445005);
        }
        else if (GUILayout.Button("2", GUILayout.Width(50), GUILayout.Height(30)))
        {
            player.ChangeItem(eResourceType.Hair, 2001421010);
        }
        else if (GUILayout.Button("3", GUILayout.Width(50), GUILayout.Height(30)))
        {
            player.ChangeItem(eResourceType.Hair, 2001421011);
        }
        else if (GUILayout.Button("3-1", GUILayout.Width(50), GUILayout.Height(30)))
        {
            player.ChangeItem(eResourceType.Hair, 2001421012);
        }
        GUILayout.EndHorizontal();
        
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Hair mat 1", GUILayout.Width(50), GUILayout.Height(30)))
        {
        }
        GUILayout.EndHorizontal();

        // 상의
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Upper 1", GUILayout.Width(50), GUILayout.Height(30)))
        {
            player.ChangeItem(eResourceType.Upper, 2000845001);
        }
        GUILayout.EndHorizontal();

        // 하의
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Lower 1", GUILayout.Width(50), GUILayout.Height(30)))
        {
            player.ChangeItem(eResourceType.Lower, 2000945001);
        }
        GUILayout.EndHorizontal();

        // 상하의 세트
        GUILayout.BeginHorizontal();
        // Both set buttons pass their ids through the Upper resource type.
        if (GUILayout.Button("Set 1", GUILayout.Width(50), GUILayout.Height(30)))
        {
            player.ChangeItem(eResourceType.Upper, 2000721001);
        }
        else if (GUILayout.Button("Set 2", GUILayout.Width(50), GUILayout.Height(30)))
        {
            player.ChangeItem(eResourceType.Upper, 2000721002);
        }
        GUILayout.EndHorizontal();

        // 낚시대
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Rod 1", GUILayout.Width(50), GUILayout.Height(30)))
        {
            player.ChangeItem(eResourceType.Rod, 1000145001);
        }
        else if (GUILayout.Button("Rod 2", GUILayout.Width(50), GUILayout.Height(30)))
        {
            player.ChangeItem(eResourceType.Rod, 1000131002);
        }
        else if (GUILayout.Button("Rod 3", GUILayout.Width(50), GUILayout.Height(30)))
        {
            player.ChangeItem(eResourceType.Rod, 1000131003);
        }
        GUILayout.EndHorizontal();


        // Rod slot
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("rod", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            // Passes id 0 for the Rod resource type.
            player.ChangeItem(eResourceType.Rod, 0);
        }
        if (GUILayout.Button("rod takeoff", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            // Clears item slot 1 on the global user, then returns the player to idle.
            GameGlobal.me.m_itemSlot[1] = null;
            player.Idle();
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        if (GUILayout.Button("rod Equip id", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
        }
        GUILayout.EndHorizontal();

        // fish animation test
        GUILayout.BeginHorizontal();
        // Idle and landing_standby take the Animation on the FishAI's own GameObject, whereas
        // landing uses fishAI.animationTarget.
        if (GUILayout.Button("Idle", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            Animation anim_tgt = fishAI.GetComponent<Animation>();
            if (anim_tgt)
            {
                anim_tgt.Stop();
                anim_tgt.CrossFade("idle");
            }
        }
        else if (GUILayout.Button("landing", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            Animation anim_tgt = fishAI.animationTarget;
            if (anim_tgt)
            {
                anim_tgt.Stop();
                anim_tgt.Play("landing");
                
				// The clip is started and its time set to its length, so it shows its final pose;
				// the flag then asks LateUpdate to realign the fish once that pose has been
				// sampled.
				isFishLandingAniStart = true;
				anim_tgt["landing"].time = anim_tgt["landing"].length;
            }
        }
        else if (GUILayout.Button("landing_standby", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            Animation anim_tgt = fishAI.GetComponent<Animation>();
            if (anim_tgt)
            {
                anim_tgt.Stop();
                anim_tgt.CrossFade("landing_standby");
            }
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        if (GUILayout.Button("char landing", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.Play("landing");
        }
        else if (GUILayout.Button("char landing_normal", GUILayout.Width(wid), GUILayout.Height(hei)))
        {
            anim.Play("landing_normal");
        }
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        // These call rodAnimationTarget directly, skipping the lazy lookup of AnimationPlayRod;
        // buttons are twice the normal width, 220.
        if (GUILayout.Button("rod landing", GUILayout.Width(wid * 2), GUILayout.Height(hei)))
        {
            rodAnimationTarget.Play("landing");
        }
        else if (GUILayout.Button("rod landing_normal", GUILayout.Width(wid * 2), GUILayout.Height(hei)))
        {
            rodAnimationTarget.Play("landing_normal");
        }
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("both landing", GUILayout.Width(wid * 2), GUILayout.Height(hei)))
        {
            anim.Play("landing");
            rodAnimationTarget.Play("landing");
        }
        else if (GUILayout.Button("both landing_normal", GUILayout.Width(wid * 2), GUILayout.Height(hei)))
        {
            anim.Play("landing_normal");
            rodAnimationTarget.Play("landing_normal");
        }
        GUILayout.EndHorizontal();

        // The sound and volume buttons below sit outside the layout area and are placed only by
        // absolute Rects.
        GUILayout.EndArea();

        // sound
        if(GUI.Button(new Rect(700, 100, 100, 50), "EFF_Button1"))
        {
            SoundManager.GetInstance().Play("fish_button", false, false, false);
        }
        else if(GUI.Button(new Rect(700, 150, 100, 50), "BGM BGM_GameMain"))
        {
            SoundManager.GetInstance().Play("fish_main_bg", true, true, true);
        }
        else if(GUI.Button(new Rect(800, 150, 100, 50), "Stop"))
        {
            SoundManager.GetInstance().StopAll();
        }
        if(GUI.Button(new Rect(900, 100, 100, 50), "Volume++"))
        {
            // Each volume button steps the current static level by 0.1 and hands the result to the
            // setter, for example 0.5 becomes 0.6.
            float sss = SoundManager.volumeBGM + 0.1f;
            SoundManager.GetInstance().SetBGMVolume(sss);
        }
        else if(GUI.Button(new Rect(900, 150, 100, 50), "Volume--"))
        {
            float sss = SoundManager.volumeBGM - 0.1f;
            SoundManager.GetInstance().SetBGMVolume(sss);
        }
        else if(GUI.Button(new Rect(900, 200, 100, 50), "Eff Volume++"))
        {
            float sss = SoundManager.volumeEffect + 0.1f;
            SoundManager.GetInstance().SetEffectVolume(sss);
        }
        else if(GUI.Button(new Rect(900, 250, 100, 50), "Eff Volume--"))
        {
            float sss = SoundManager.volumeEffect - 0.1f;
            SoundManager.GetInstance().SetEffectVolume(sss);
        }
    }

    /// <summary>
    /// Looks the item up by id and splits its str3dImgName into prefab and material names through
    /// UtilityFunction. Only the material name is applied, and nothing happens when the item is
    /// missing or the material name comes back empty.
    /// </summary>
    void MaterialChange(eResourceType type, long id)
    {
        _FISHING_ITEM_MAST itemInfo = ItemData.Get(id);
        if (itemInfo != null)
        {
            string prefabName = string.Empty;
            string materialName = string.Empty;
			
	        UtilityFunction.GetItemNameNMaterialName( itemInfo.str3dImgName, ref prefabName, ref materialName );
            if (materialName.Length > 0)
            {
                player.ChangeItemMaterial(type, materialName);
            }
        }
    }

    public void SelectGirl()
    {
        characterType = eCharacter.Girl;
    }

    public void SelectBoy()
    {
        characterType = eCharacter.Boy;
    }

    /// <summary>
    /// Cross-fades the rod to the named clip, resolving and caching the rod's Animation on first
    /// use. If the rod still cannot be found the call does nothing, so calls made before the rod
    /// exists are dropped, not retried.
    /// </summary>
    public void AnimationPlayRod(string name)
    {
        // 루트 하위 안붙어있으니까 여기서 설정 해주면 될듯 
        if (rodAnimationTarget == null)
        {
            SetRodAnimationToPlayer();
            if (rodAnimationTarget == null)
                return;
        }

        // The name stop halts all rod clips first, then still cross-fades to a clip named stop.
        if (name == "stop")
        {
            rodAnimationTarget.Stop();
        }

        rodAnimationTarget.CrossFade(name);
    }

    /// <summary>
    /// Leaves rodAnimationTarget unchanged when there is no player or no rod model.
    /// </summary>
    void SetRodAnimationToPlayer()
    {
        if (player != null)
        {
            if (player.m_rodModel != null)
            {
                rodAnimationTarget = player.m_rodModel.GetComponent<Animation>();
            }
        }
    }

    /// <summary>
    /// Instantiates a copy of the given object and stops the Animation on that copy's FishAI; the
    /// new object is not stored anywhere.
    /// </summary>
    void CompleteLoadFish(GameObject obj)
    {
        GameObject createObject = GameObject.Instantiate(obj) as GameObject;
        FishAI fish = createObject.GetComponent<FishAI>();
        Animation anim_tgt = fish.GetComponent<Animation>();
        anim_tgt.Stop();
    }


}

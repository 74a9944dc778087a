/*
 * Spawns effects on demand for visual checks. Start fills a six-entry effect table and starts the
 * player's idle animation. OnGUI lays out one labeled row per effect, and each row's Add button
 * asks EffectManager to place an effect at that row's marker transform. The last row instead
 * places a billboard water drop one unit in front of the main camera.
 */
using UnityEngine;

public class SceneEffectTest : MonoBehaviour
{
	public Transform effectPos;		// = gameobject(Effect). We can use this position to add effect
	public Transform rippleLow;		// = gameobject(Effect). We can use this position to add effect
	public Transform rippleMedium;	// = gameobject(Effect). We can use this position to add effect
	public Transform rippleHigh;
	public Transform rippleHookingFail;
	public Transform landingRipple;
	public Transform landingWaterDrop;
	public Player player;
	
	/// <summary>
	/// buttonHeight sets the label boxes' height and boxHeight sets the Add buttons' height; both
	/// are 25, so the rows line up.
	/// </summary>
	private int buttonHeight = 25;
	private int boxWidth = 120;
	private int boxHeight = 25;
	private int addButtonWidth = 60;
	
	/// <summary>
	/// Filled by position in Start; OnGUI rows read entries 0 to 4 by index, so reordering here
	/// changes which effect each row spawns.
	/// </summary>
	private eEffectType[] totalEffect = new eEffectType[6];
	
	// Use this for initialization
	void Start ()
	{
		totalEffect[0] = eEffectType.eRippleFloat;
		totalEffect[1] = eEffectType.eRippleBite;
		totalEffect[2] = eEffectType.eRippleHooking;
		totalEffect[3] = eEffectType.eRippleHookingFail;
		totalEffect[4] = eEffectType.eSprayLanding;
		totalEffect[5] = eEffectType.eWaterdrop_landing;
		
		player.AnimationPlay("idle_type1");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnGUI()
	{
		GUILayout.BeginArea(new Rect(0, 0, 500, 500));
		
		// Every BeginHorizontal needs its EndHorizontal inside the area, or GUILayout reports a
		// layout mismatch.
		GUILayout.BeginHorizontal();		
		GUILayout.Box("RippleLow", GUILayout.Width(boxWidth), GUILayout.Height(buttonHeight));
		if(GUILayout.Button("Add", GUILayout.Width(addButtonWidth), GUILayout.Height(boxHeight)))
		{
			// Row labels and effects differ in name: RippleLow plays eRippleFloat, RippleMedium
			// plays eRippleBite and RippleHigh plays eRippleHooking, each at its own marker.
			EffectManager.GetInstance().AddEffect(totalEffect[0], rippleLow.position);
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();		
		GUILayout.Box("RippleMedium", GUILayout.Width(boxWidth), GUILayout.Height(buttonHeight));
		if(GUILayout.Button("Add", GUILayout.Width(addButtonWidth), GUILayout.Height(boxHeight)))
		{
			EffectManager.GetInstance().AddEffect(totalEffect[1], rippleMedium.position);
		}				
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();		
		GUILayout.Box("RippleHigh", GUILayout.Width(boxWidth), GUILayout.Height(buttonHeight));
		if(GUILayout.Button("Add", GUILayout.Width(addButtonWidth), GUILayout.Height(boxHeight)))
		{
			EffectManager.GetInstance().AddEffect(totalEffect[2], rippleHigh.position);
		}				
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();		
		GUILayout.Box("Ripple hooking fail", GUILayout.Width(boxWidth), GUILayout.Height(buttonHeight));
		if(GUILayout.Button("Add", GUILayout.Width(addButtonWidth), GUILayout.Height(boxHeight)))
		{
			EffectManager.GetInstance().AddEffect(totalEffect[3], rippleHookingFail.position);
		}				
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();		
		GUILayout.Box("Landing ripple", GUILayout.Width(boxWidth), GUILayout.Height(buttonHeight));
		if(GUILayout.Button("Add", GUILayout.Width(addButtonWidth), GUILayout.Height(boxHeight)))
		{
			EffectManager.GetInstance().AddEffect(totalEffect[4], landingRipple.position);
		}				
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();		
		GUILayout.Box("Landing water drop", GUILayout.Width(boxWidth), GUILayout.Height(buttonHeight));
		if(GUILayout.Button("Add", GUILayout.Width(addButtonWidth), GUILayout.Height(boxHeight)))
		{
			// The camera's position is moved 1 unit along its forward vector. For example, a
			// camera at (0,2,0) facing +z gives (0,2,1). The camera itself is also passed to
			// AddEffectBillBoard.
			Vector3 vPos = GameManager.GetInstance().mainCamera.transform.position;
			Vector3 fwd = GameManager.GetInstance().mainCamera.transform.forward;
			vPos += fwd*1.0f;
			EffectManager.GetInstance().AddEffectBillBoard(eEffectType.eWaterdrop_landing, vPos, GameManager.GetInstance().mainCamera);
		}				
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
}

/*
 * Runs an aquarium scene. On start it fills the fish root with the fish of the connected user's
 * first aquarium, or with a debug fish list when offline. UI presses are routed by object name,
 * and "Button List" swaps the swimming fish for a list stage. Fish models come in through the
 * resource manager's load event, are filtered by script name and shown on that stage as one idle
 * fish driven by touchGestureFish. Background settings are read from child transforms and pushed
 * into the gesture and fish managers.
 */
using UnityEngine;
using XDR;
using System;

public class AquaTestScene : MonoBehaviourEx {
	public Camera cameraUI;
	public Camera camera3D;
	
	public GameObject m_listFishPosition;
	public GameObject m_fishesRoot;
	public GameObject m_currListFish;
	
	public TouchGestureForFish touchGestureFish;
	public GameObject bgObject;
	public GameObject bgObjectPrefab;
	
	#region Scene Transit..
	private void Transit_Start_Post() {
	}
	
	private void Transit_Back() {
		SceneUtility.LoadLevel("GameMainScene");
	}
	#endregion
	
	#region System Callback
	void Awake()
	{
		SceneUtility.Awake();
		if (camera3D != null)
		{
			// Fixes the 3D camera to a 3:2 aspect whatever the screen shape.
			camera3D.aspect = 1.5f;
		}
	}
	
	// Use this for initialization
	void Start () {
		SceneUtility.Start(this);
		SoundManager.GetInstance().Play("fish_aquarium", false, false, false);
		// Subscribed here so LoadComplete hears every later hab load; LoadComplete itself drops
		// loads made under another script name.
		ResourceManager.GetInstance().m_loadHabEventHandler += new LoadHabDelegate(LoadComplete);
		FishManager.GetInstance().rootAquafish = m_fishesRoot;
		
		if (NetFish.instance.IsConnected())
		{
			NetUser user = GameGlobal.me;
			// Only the first aquarium in the list is shown; with none, the tank stays empty.
			if (user.m_userInfo.listAquarium.Count > 0)
			{
				foreach (_FishTankFishInfo _val in user.m_userInfo.listAquarium.First.Value.lstAquariumFishInfo)
				{
					FishManager.GetInstance().AddFishToAqua(_val);
				}
			}
		}
		else
		{
			Global.InitFishList();
			foreach (strFishInfoForDebug _val in Global.fishInfoListDebug)
			{
				FishManager.GetInstance().AddFishToAquaDebug(_val);
			}
		}
		
		TouchGestureForAqua.GetInstance().UpdateValues();
	}
	
	void Release()
	{
		ResourceManager.GetInstance().Release(false);
	}
	
	// Update is called once per frame
	void Update () {
		SceneUtility.Update();
		// Escape quits the whole application rather than going back a scene.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
		try {
			
		} catch (Exception) {
			
		}
	}
	
	void OnGUI()
	{
		SceneUtility.OnGUI();
		try{
			
		} catch (Exception ) {
			
		}
	}
		
	void OnButtonBack() {
		Release();
		Transit_Back();
	}
	
	public override void OnInputEx(GameObject go) {
		// Buttons are matched by GameObject name, so renaming one in the scene disconnects it from
		// this handler.
		if (go.name == "Button Back") {
			Release();
			Application.LoadLevel ("GameMainScene");
		}
		else if (go.name == "Button List") {
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			m_fishesRoot.SetActiveRecursively(false);
			m_listFishPosition.SetActiveRecursively(true);
		} else if (go.name == "Button Close") {
			SoundManager.GetInstance().Play("fish_button", false, false, false);
			if (m_currListFish != null)
				DestroyImmediate(m_currListFish);
			m_fishesRoot.SetActiveRecursively(true);
			m_listFishPosition.SetActiveRecursively(false);
		} else if (go.name == "List Fish") {
		}
	}
		
	public void LoadComplete(UnityEngine.Object obj, eResourceType type, long id, string scriptName) {
		// Only loads requested with this object's name as the script name are handled here.
		if (scriptName != this.gameObject.name)
			return;
		GameObject model = (GameObject)Instantiate(obj);
		ResourceManager.GetInstance().UnLoadHab(obj.name, scriptName);
		// Restores the asset name, since Instantiate appends "(Clone)" to the copy's name.
		model.name = obj.name;
		SetListFishObject(model);
	}
	
	public void SetListFishObject(GameObject fishObj) {
		// Destroyed at once so only one list fish exists under the list position at a time.
		if (m_currListFish != null)
			DestroyImmediate(m_currListFish);
			
		m_currListFish = fishObj;
		m_currListFish.transform.parent = m_listFishPosition.transform;
		m_currListFish.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		m_currListFish.transform.localPosition = Vector3.zero;
		m_currListFish.transform.localEulerAngles = new Vector3(0, 0, 0);
		
		FishAI fishAI = fishObj.GetComponent<FishAI>();
		fishAI.SetAnimation();
		fishAI.AnimationPlay("idle");
		fishAI.isStop = true;
		fishAI.fishType = eFishType.eNone;
		
		touchGestureFish.SetTarget(m_currListFish);
	}
	#endregion
	
	private void LoadBackground()
	{
		if (bgObject == null && bgObjectPrefab != null)
		{
			bgObject = (GameObject)Instantiate(bgObjectPrefab);
			bgObject.name = bgObjectPrefab.name;
		}
		SetAquaBackground();
	}
	
	private void SetAquaBackground()
	{
		if (bgObject == null)
		{
			return;
		}
		if (FishManager.GetInstance() == null)
		{
			return;
		}
		
		// The child's transform is used as a value store: position x, y, z become the zoom-in move
		// limits, Euler angles the zoom-out limits, and scale x, y the field-of-view range. Unity
		// returns Euler angles in 0 to 360, so a stored -10 reads back as 350.
		Transform settingObj = bgObject.transform.FindChild("Settings/TouchGestureForAqua");
		if (settingObj != null && TouchGestureForAqua.GetInstance() != null)
		{
			TouchGestureForAqua.GetInstance().distMoveXZoomIn = settingObj.localPosition.x;
			TouchGestureForAqua.GetInstance().distMoveYMinZoomIn = settingObj.localPosition.y;
			TouchGestureForAqua.GetInstance().distMoveYMaxZoomIn = settingObj.localPosition.z;
			TouchGestureForAqua.GetInstance().distMoveXZoomOut = settingObj.localEulerAngles.x;
			TouchGestureForAqua.GetInstance().distMoveYMinZoomOut = settingObj.localEulerAngles.y;
			TouchGestureForAqua.GetInstance().distMoveYMaxZoomOut = settingObj.localEulerAngles.z;
			TouchGestureForAqua.GetInstance().FOVMin = settingObj.localScale.x;
			TouchGestureForAqua.GetInstance().FOVMax = settingObj.localScale.y;
			TouchGestureForAqua.GetInstance().UpdateValues();
		}
		
		settingObj = bgObject.transform.FindChild("Settings/FishManager");
		if (settingObj != null)
		{
			FishManager.GetInstance().transform.position = settingObj.position;
			// The FishManager settings child's world position places the manager and its scale
			// sets the aquarium size.
			FishManager.GetInstance().sizeAqua = settingObj.localScale;
		}
		FishManager.GetInstance().rootAquafish = m_fishesRoot;
		ResetCamera3D();
	}
	
	private void ResetCamera3D()
	{
		if (camera3D != null)
		{
			if (camera3D.transform.position.x != 0)
			{
				camera3D.transform.position = new Vector3(0.0f, camera3D.transform.position.y, camera3D.transform.position.z);
			}
			if (TouchGestureForAqua.GetInstance() != null)
			{
				// The camera starts at FOVMax from the gesture settings.
				camera3D.fov = TouchGestureForAqua.GetInstance().FOVMax;
			}
		}
	}
}

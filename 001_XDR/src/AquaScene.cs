/*
 * Runs the aquarium screen. On Start it plays the aquarium music, registers LoadComplete for
 * loaded resources, and adds fish to the swimming area. The fish come from the user's aquarium
 * data when connected, or from a debug list otherwise. The list button hides the swimming fish and
 * shows a single-fish view, where SetListFishObject places a loaded model as a stopped, idle fish
 * targeted by the touch gesture component. Leaving through the back button releases resources
 * before loading the room scene.
 */
using UnityEngine;

public class AquaScene : MonoBehaviourEx
{
	public Camera cameraUI;
	
	public GameObject m_listFishPosition;
	public GameObject m_fishesRoot;
	public GameObject m_currListFish;
	
	public TouchGestureForFish touchGestureFish;
	
	private void Transit_Start_Post()
	{
	}

	private void Transit_Back()
	{
		SceneUtility.LoadLevel("MyRoomScene");
	}
	
	void Awake()
	{
		SceneUtility.Awake();
	}
	
	// Use this for initialization
	void Start ()
	{
		SceneUtility.Start(this);
		
		SoundManager.GetInstance().Play("fish_aquarium" , true , true , true );
		
		// The handler is added on each Start; LoadComplete ignores loads whose script name differs
		// from this object's name.
		ResourceManager.GetInstance().m_loadHabEventHandler += new LoadHabDelegate( LoadComplete );
		FishManager.GetInstance().rootAquafish = m_fishesRoot;
		if( NetFish.instance.IsConnected() )
		{
			NetUser netUser = GameGlobal.me;
			foreach (_FISHING_AquariumInfo aquariumInfo in netUser.m_userInfo.listAquarium) 
			{
				foreach (_FishTankFishInfo info in aquariumInfo.lstAquariumFishInfo) {
					FishManager.GetInstance().AddFishToAqua(info);
				}
			}
		}
		else
		{
			Global.InitFishList();
			foreach( strFishInfoForDebug info in Global.fishInfoListDebug )
			{
				FishManager.GetInstance().AddFishToAquaDebug( info );
			}
		}

		Transit_Start_Post();
	}

	void Release()
	{
		ResourceManager.GetInstance().Release(false);
	}

	// Update is called once per frame
	void Update ()
	{
		SceneUtility.Update();
		
		try
		{
		}
		catch (System.Exception e)
		{
		}
	}
	
	void OnGUI()
	{
		SceneUtility.OnGUI();
		
		try
		{
		}
		catch ( System.Exception e )
		{
		}
	}

	private void OnButtonBack()
	{
		Release();
		Transit_Back();
	}
	
	public override void OnInputEx( GameObject go )
	{
		if( go.name == "Button Back" )
		{
			Release();
			SceneUtility.LoadLevel( "MyRoomScene" );
		}
		
		else if( go.name == "Button List" )
		{
			SoundManager.GetInstance().Play( "fish_button" , false , false , false );
			m_fishesRoot.SetActiveRecursively(false);
			m_listFishPosition.SetActiveRecursively(true);
		}
		else if( go.name == "Button Close" )
		{
			SoundManager.GetInstance().Play( "fish_button" , false , false , false );
			if( null != m_currListFish )
				DestroyImmediate(m_currListFish);
			m_fishesRoot.SetActiveRecursively(true);
			m_listFishPosition.SetActiveRecursively(false);
		}
		
		else if( go.name == "List Fish" )
		{
			
		}
	}
	
	public void LoadComplete(Object obj, eResourceType type, long id, string scriptName)
	{
		if (scriptName != gameObject.name)
			return;
		
		// The resource is instantiated and then unloaded through the manager; the copy is renamed
		// to the resource's name.
		GameObject fishObj = (GameObject)Instantiate(obj);
		ResourceManager.GetInstance().UnLoadHab(obj.name, scriptName);
		
		fishObj.name = obj.name;
		
		SetListFishObject(fishObj);
	}
	
	public void SetListFishObject(GameObject fishObj)
	{
		// Only one fish is shown in the list view, so any previous one is destroyed before the new
		// one is parented and reset to the anchor.
		if( null != m_currListFish )
			DestroyImmediate(m_currListFish);
		
		m_currListFish = fishObj;
		
		m_currListFish.transform.parent = m_listFishPosition.transform;
		m_currListFish.transform.localScale = new Vector3(1f,1f,1f);
		m_currListFish.transform.localPosition = Vector3.zero;
		m_currListFish.transform.localEulerAngles = new Vector3(0f,0f,0f);
		
		
		FishAI fish = fishObj.GetComponent<FishAI>();
		fish.SetAnimation();
		fish.AnimationPlay("idle");
		
		// Stopped and given no fish type, so it stays still in its idle animation.
		fish.isStop = true;
		fish.fishType = eFishType.eNone;
		
		touchGestureFish.SetTarget(m_currListFish);
	}
}

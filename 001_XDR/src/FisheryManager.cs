/*
 * Loads a fishery model through ResourceManager and applies it to the scene: water animation, fish
 * AI x-limits, ambient light, lens flare and background music. Init subscribes
 * LoadFisheryHabComplete to ResourceManager's load event once, and each Load tags its request with
 * this GameObject's name. The callback ignores results carrying another name. For a fishery result
 * it instantiates a copy, unloads the source and calls SetFishery, then raises
 * m_loadCompleteEventHandler with fisheryRoot. A frame later it sends a network message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// FisheryLoad Complete Delegate.
/// </summary>
public delegate void FisheryLoadComplete(GameObject fisheryObject);

/// <summary>
/// FisheryManager.
///  어장메니져는 어장 머터리얼 관리및 어장모델을 로딩한다.
/// </summary>
public class FisheryManager : MonoBehaviour {
	
	/// <summary>
	/// Filled lazily by GetInstance from a scene object named "FisheryManager". Until that object
	/// exists GetInstance returns null, and each later call searches again.
	/// </summary>
	private static FisheryManager _inst = null;
	
	public GameObject fisheryRoot;
	public WaterAnimation2 water;
	public AnimateTiledTexture waterUVAni;
	
	/// <summary>
	/// Start and Load(string) both call Init, so this flag keeps the event handler from being added
	/// twice.
	/// </summary>
	bool isInintialize = false;
	
	public GameObject lensFlare;
	
	public AudioSource m_fisheryBGM;
	
	/// <summary>
	/// Defaults for when no LimitMin or LimitMax tagged object is found; ReadLimitForFishAI
	/// overwrites them.
	/// </summary>
	public float limitMinX = -10.0f;
	public float limitMaxX = 10.0f;
	
	public event FisheryLoadComplete m_loadCompleteEventHandler;
	
	public static FisheryManager GetInstance()
	{
		if (_inst == null)
		{
			if (GameObject.Find("FisheryManager") == null)
				return null;
			
			_inst = GameObject.Find("FisheryManager").GetComponent<FisheryManager>();
		}
		
		return _inst;
	}

	// Use this for initialization
	void Start () {
		Init();
	}
	
	/// <summary>
	/// Init this instance.  
	/// </summary>
	public void Init()
	{
		if (isInintialize)
			return;
		
		isInintialize = true;
		
		ResourceManager.GetInstance().m_loadHabEventHandler += new LoadHabDelegate(LoadFisheryHabComplete);
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Global.isUpdateDisable)
			return;
	}
	
	public void Release()
	{
		// A new delegate over the same target and method compares equal, so this removes the
		// handler added in Init.
		ResourceManager.GetInstance().m_loadHabEventHandler -= new LoadHabDelegate(LoadFisheryHabComplete);
			
		water = null;	
		fisheryRoot = null;
		waterUVAni = null;
		
	}
	
	/// <summary>
	/// Load the specified fisheryID.
	/// </summary>
	/// <param name="fisheryID">
	/// FisheryMast Table ID<see cref="System.Int32"/>
	/// </param>
	public bool Load(int fisheryID)
	{
		_FISHING_FisheryPointMastInfo fisheryPoint = RegionData.GetFisheryPoint(fisheryID);
		if (fisheryPoint == null)
		{
			Debug.LogError("FisheryManager.Load() FisheryPoint is null. fisheryID = " + fisheryID);
			return false;
		}
		
		// Load(int) does not call Init itself, so the callback only runs if Start or an earlier
		// Init has already subscribed it.
		ResourceManager.GetInstance().LoadHab(eResourceType.Fishery, fisheryPoint.strFisheryName, name);
		return true;
	}
	
	/// <summary>
	/// Load the specified fisheryName.  ex) fishery6
	/// </summary>
	/// <param name='fisheryName'>
	/// Fishery resource name
	/// </param>
	public bool Load(string fisheryName, bool isPackage)
	{
		Init();
		
		if (isPackage == false)
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Fishery, fisheryName, name);
		}
		else	// bin 리소스로  어장 로딩시 
			ResourceManager.GetInstance().LoadResource(eResourceType.Fishery, fisheryName, 0, name);
		
		return true;
	}
	
	
	/// <summary>
	/// Loads the complete.
	/// </summary>
	/// <param name='fisheryObject'>
	/// Object.
	/// </param>
	void LoadFisheryHabComplete(UnityEngine.Object fisheryObject, eResourceType type, long id, string scriptName)
	{
		if (fisheryObject == null)
			return;
		
		// Every listener of the shared event receives every load, and this name check keeps only
		// requests made by this component.
		if (scriptName != name)
			return;
		
		// A result of another type with a matching name skips instantiation, but still raises the
		// event with the current fisheryRoot and still starts the send.
		if (type == eResourceType.Fishery && fisheryObject != null)
		{
			GameObject fisheryObj = (GameObject)GameObject.Instantiate(fisheryObject);
			// The source asset is released after copying, so the scene keeps only the instance.
			ResourceManager.GetInstance().UnLoadHab(fisheryObject.name, scriptName);
			
			SetFishery(fisheryObj);
		}
		
		if (m_loadCompleteEventHandler != null)
		{
			m_loadCompleteEventHandler(fisheryRoot);
		}
		
		
		// 서버에게 전송후 어장변경을 코루틴으로 처리
		StartCoroutine(FinishedLoadFishery());
	}
	
	/// <summary>
	/// Yields once so the network send happens on the next frame, after the load-complete
	/// subscribers have run.
	/// </summary>
	IEnumerator FinishedLoadFishery()
	{
		yield return null;
		
		NetFish.instance.Send_Enter_FisheryInfoAfter();
		
		yield return null;
	}
		
	/// <summary>
	/// Loads the complete.
	/// </summary>
	/// <param name='fisheryObject'>
	/// Object.
	/// </param>
	void LoadFisheryComplete(GameObject fisheryObject)
	{
		if (fisheryObject != null)
		{
			GameObject obj = (GameObject)GameObject.Instantiate(fisheryObject);
			
			SetFishery(obj);
		}
		else
		{
			Debug.LogError("FisheryManager.LoadFisheryComplete() fisheryObject is null");
			return;
		}
	}
	
	public void SetFishery(GameObject objFishery)
	{
		// Cleared first so a fishery without a "soundFisheryBGM" child leaves no previous music
		// source behind.
		m_fisheryBGM = null;
		// 어장 Object 적용.
		fisheryRoot = objFishery;
		
		// An inactive water animation object is reactivated and restarted before its material is
		// reloaded.
		if (waterUVAni != null && waterUVAni.gameObject.active == false)
		{
			waterUVAni.gameObject.SetActiveRecursively(true);
			waterUVAni.StartAnimation();
		}
		
		if (waterUVAni != null)
			waterUVAni.LoadAnimationMaterial();
		
		// FindGameObjectWithTag only finds active objects and the markers are deactivated once
		// read, so a repeated call keeps the previous limits.
		ReadLimitForFishAI();
		
		if (EnvironmentManager.GetInstance() != null)
			EnvironmentManager.GetInstance().SetAmbient();
		
		// Stays null when the model has no "lens flare" child, and ShowLensFlare then does
		// nothing.
		lensFlare = UtilityFunction.GetChildObject(objFishery.gameObject, "lens flare");
		
		GameObject sound = UtilityFunction.GetChildObject(objFishery.gameObject, "soundFisheryBGM");
		if (sound != null)
		{
			AudioSource clip = sound.GetComponent<AudioSource>();
			
			if (clip != null)
			{
				m_fisheryBGM = clip;
			}
		}
		
		GameManager.GetInstance().PlayFisheryBGM();
		
		
	}
	
	public void UnLoadAssetbundle()
	{
	}
	
	/// <summary>
	/// reads the limit for fish ai.
	/// 어류의 AI Patrol Path 의 Min Max 좌표를 가져오기 위한 메서드.
	/// </summary>
	public void ReadLimitForFishAI()
	{
		GameObject limitMin = GameObject.FindGameObjectWithTag("LimitMin");
		if (limitMin != null)
		{
			limitMinX = limitMin.transform.position.x;
			limitMin.SetActiveRecursively(false);
		}
		
		GameObject limitMax = GameObject.FindGameObjectWithTag("LimitMax");
		if (limitMax != null)
		{
			limitMaxX = limitMax.transform.position.x;
			limitMax.SetActiveRecursively(false);
		}
	}
	
	void SetRenderOrder()
	{
		GameObject[] objRenderOrder0 = GameObject.FindGameObjectsWithTag("RenderOrder0");
		foreach(GameObject obj in objRenderOrder0)
		{
			// Writing sharedMaterial changes every renderer that uses that material. Queue 2000 is
			// Unity's Geometry queue and 4000 is Overlay.
			obj.renderer.sharedMaterial.renderQueue = 2000;
		}
		
		GameObject[] objRenderOrder1 = GameObject.FindGameObjectsWithTag("RenderOrder1");
		foreach(GameObject obj in objRenderOrder1)
		{
			obj.renderer.sharedMaterial.renderQueue = 4000;
		}
	}
	
	public void UnloadFishery()
	{
		if (fisheryRoot != null)
		{
			// Destroys the instantiated copy, not the unloaded source asset.
			Destroy(fisheryRoot);
			
			fisheryRoot = null;
		}
	}
	
	public bool IsExistFisheryBGM()
	{
		if (m_fisheryBGM == null)
			return false;
		
		return true;
	}
	
	public void PlayFisheryBGM()
	{
		if (m_fisheryBGM == null)
		{
			return;
		}
		
		// The option sets the volume to 1 or 0 without stopping playback. Play is called only when
		// the source is idle, so repeated calls do not restart the track.
		if (GameGlobal.optionBgSound)
			m_fisheryBGM.volume = 1.0f;
		else
			m_fisheryBGM.volume = 0.0f;
		
		if (m_fisheryBGM.isPlaying == false)
			m_fisheryBGM.Play();
	}
	
	public void StopFisheryBGM()
	{
		if (m_fisheryBGM == null)
		{
			return;
		}
		
		m_fisheryBGM.Stop();
	}
	
	public AudioClip GetFisheryBGM()
	{	
		if (m_fisheryBGM == null)
		{
			return null;
		}
		
		return m_fisheryBGM.clip;
	}
	
	public void ShowLensFlare(bool show)
	{
		if (lensFlare == null)
			return;
		
		lensFlare.gameObject.SetActiveRecursively(show);
	}
}

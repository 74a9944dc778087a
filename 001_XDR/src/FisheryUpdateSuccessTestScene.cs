/*
 * Test harness that loads resources through ResourceManager.LoadHab from on-screen buttons and
 * reacts when a load finishes. Start subscribes LoadCompleteHab to the manager's load-complete
 * event. Each OnGUI button requests one named resource of a given eResourceType and passes this
 * object's name as the third argument. The callback keeps textures and audio and releases every
 * other result through UnLoadHab. OnDestroy releases the download script's async load handlers and
 * then its asset bundles.
 */
using UnityEngine;

public class FisheryUpdateSuccessTestScene : MonoBehaviour 
{
	public GameObject fishery = null;
	/// <summary>
	/// Only LoadComplete reads this, to choose between a texture cast and instantiation; nothing in
	/// this class changes it from Fish.
	/// </summary>
	private eResourceType resType =	eResourceType.Fish;

	// Use this for initialization
	void Start () 
	{
		// Because the subscription happens in Start, every load requested from OnGUI afterwards
		// can report its result to LoadCompleteHab.
		ResourceManager.GetInstance().m_loadHabEventHandler += LoadCompleteHab;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnGUI()
	{
		// The buttons form an else-if chain, so at most one load request is issued per OnGUI pass.
		if(GUI.Button(new Rect(100f, 0f, 100f, 50f), "Load australia"))
		{
			// The third argument is this object's name, the same name LoadComplete passes to
			// UnLoadHab.
			ResourceManager.GetInstance().LoadHab(eResourceType.Fishery, "Australia", gameObject.name);
		}
		else if(GUI.Button(new Rect(200f, 0f, 100f, 50f), "Load korea"))
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Fishery, "korea", gameObject.name);
		}
		else if(GUI.Button(new Rect(100f, 50f, 100f, 50f), "Load Foxface"))
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Fish, "Foxface", gameObject.name);
		}
		else if(GUI.Button(new Rect(200f, 50f, 100f, 50f), "Lionfish"))
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Fish, "Lionfish", gameObject.name);
		}
		else if(GUI.Button(new Rect(300f, 50f, 100f, 50f), "Stonefish"))
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Fish, "Stonefish", gameObject.name);
		}
		else if(GUI.Button(new Rect(400f, 50f, 100f, 50f), "Angelshark"))
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Fish, "Angelshark", gameObject.name);
		}
		else if(GUI.Button(new Rect(500f, 50f, 100f, 50f), "Angler"))
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Fish, "Angler", gameObject.name);
		}
		else if(GUI.Button(new Rect(600f, 50f, 100f, 50f), "Blue-spotted-ribbontail-ray"))
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Fish, "Blue-spotted-ribbontail-ray", gameObject.name);
		}
		else if(GUI.Button(new Rect(700f, 50f, 100f, 50f), "Saltwater-Crocodile"))
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Fish, "Saltwater-Crocodile", gameObject.name);
		}
		else if(GUI.Button(new Rect(100f, 100f, 100f, 50f), "Load Girl"))
		{				
			ResourceManager.GetInstance().LoadHab(eResourceType.Character, "Girl_Prefab", gameObject.name);
		}		
		else if(GUI.Button(new Rect(200f, 100f, 100f, 50f), "Load Boy"))
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Character, "Boy_Prefab", gameObject.name);
		}
		else if(GUI.Button(new Rect(100f, 150f, 100f, 50f), "Load FishingFloat"))
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.FishingFloat, "U_Float_001", gameObject.name);
		}
		else if(GUI.Button(new Rect(100f, 200f, 100f, 50f), "Load Rod"))
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Rod, "U_RodNormal_001", gameObject.name);
		}
		else if(GUI.Button(new Rect(100f, 300f, 100f, 50f), "Load Texture"))
		{
			ResourceManager.GetInstance().LoadHab(eResourceType.Texture, "F_Hair_001_0", gameObject.name);
		}
		else if(GUI.Button(new Rect(100f, 450f, 100f, 50f), "UnLoadAll Assetbundle"))
		{
			DownloadManager.dwScript.UnLoadAssetbundle();
		}
	}

	/// <summary>
	/// Handles ResourceManager load results. A null obj ends the call at once. Texture results are
	/// left alone and Audio results are only cast. Every other type is unloaded straight away by
	/// the object's name and the given scriptName, so for those types this only shows that the load
	/// reached this point.
	/// </summary>
	public void LoadCompleteHab(Object obj, eResourceType type, long id, string scriptName)
	{
		if(null == obj)
		{
			return;
		}
		
		if(type == eResourceType.Texture)
		{
		}
		else if(type == eResourceType.Audio)
		{
			// The cast throws InvalidCastException if an Audio-typed result is not an AudioClip.
			AudioClip ac = (AudioClip)obj;
		}
		else
		{		
			ResourceManager.GetInstance().UnLoadHab(obj.name, scriptName);
		}
		
	}
	
	public void LoadCompleteHabObjectType(Object obj, eResourceType type, long id, string scriptName)
	{
	
	}

	/// <summary>
	/// The null check lets teardown run even when the static download script is not set.
	/// </summary>
	void OnDestroy()
	{
		if(DownloadManager.dwScript != null)
		{
			DownloadManager.dwScript.LoadAssetAsyncEventHandlerRelease();
			DownloadManager.dwScript.UnLoadAssetbundle();
		}
	}

	/// <summary>
	/// Branches on the resType field rather than on the loaded object. A null obj logs an error and
	/// returns. Any non-texture object is cloned into the scene and then released under this
	/// object's name.
	/// </summary>
	public void LoadComplete(string strObjectName, Object obj)
	{
		if(obj == null)
		{
			Debug.LogError("LoadComplete is null");
			return;
		}
	
		if(resType == eResourceType.Texture)
		{			
			Texture2D te = (Texture2D)obj;
		}
		else
		{			
			// Instantiate runs before UnLoadHab, so the clone is made while the loaded asset is
			// still held.
			GameObject go = (GameObject)Instantiate(obj);
			ResourceManager.GetInstance().UnLoadHab(obj.name, gameObject.name);
		}
	}
}

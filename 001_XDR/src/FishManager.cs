using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public delegate void FishLoadCompleteDelegate();

public class FishManager : MonoBehaviour {
	/// <summary>
	/// Turns on the red wireframe of the tank volume drawn in the Scene view by OnDrawGizmos.
	/// </summary>
	public bool isShowAquarGizmo = false;
	/// <summary>
	/// Full width, height and depth of the tank box, centred on this object's position; the spawn
	/// and target-position helpers take their bounds from it.
	/// </summary>
	public Vector3 sizeAqua = new Vector3(10,5,10);
	void OnDrawGizmos()
	{
		if (!isShowAquarGizmo)
		{
			return;
		}
		// b1 is the minimum corner and b2 the maximum corner of the box; with the default 10,5,10
		// at the origin they are (-5,-2.5,-5) and (5,2.5,5).
		Vector3 b1 = transform.position - sizeAqua*0.5f;
		Vector3 b2 = transform.position  + sizeAqua*0.5f;

		// v1 to v4 are the four corners of the face at x = b1.x, and v5 to v8 the matching corners
		// of the face at x = b2.x, in the same order.
		Vector3 v1 = b1;
		Vector3 v2 = new Vector3(b1.x, b1.y ,b2.z);
		Vector3 v3 = new Vector3(b1.x, b2.y ,b2.z);
		Vector3 v4 = new Vector3(b1.x, b2.y ,b1.z);

		Vector3 v5 = new Vector3(b2.x, b1.y ,b1.z);
		Vector3 v6 = new Vector3(b2.x, b1.y ,b2.z);
		Vector3 v7 = new Vector3(b2.x, b2.y ,b2.z);
		Vector3 v8 = new Vector3(b2.x, b2.y ,b1.z);

		Gizmos.color = Color.red;
		Gizmos.DrawLine(v1, v2);
		Gizmos.DrawLine(v2, v3);
		Gizmos.DrawLine(v3, v4);
		Gizmos.DrawLine(v4, v1);

		Gizmos.DrawLine(v5, v6);
		Gizmos.DrawLine(v6, v7);
		Gizmos.DrawLine(v7, v8);
		Gizmos.DrawLine(v8, v5);

		// These four lines join each corner on the low-x face to its partner on the high-x face,
		// which completes the twelve edges of the box.
		Gizmos.DrawLine(v1, v5);
		Gizmos.DrawLine(v2, v6);
		Gizmos.DrawLine(v3, v7);
		Gizmos.DrawLine(v4, v8);
	}

	public GameObject rootAquafish;
	/// <summary>
	/// Live tank fish keyed by their sequence number; the lookup, removal and photo-freeze code all
	/// work through this map.
	/// </summary>
	Dictionary<long, GameObject> aquaFishList = new Dictionary<long, GameObject>();
	float defaultMoveSpeed = 0.5f;
	/// <summary>
	/// Builds one tank fish from server data: loads the model named by the fish type's master,
	/// instantiates it, and returns without adding anything if the info, the type master or the
	/// model is missing.
	/// </summary>
	public void AddFishToAqua(_FishTankFishInfo fi)
	{
		if (fi == null)
		{
			return;
		}
		_FISH_TYPE_MAST dataf = FishData.GetTypeMaster(fi.fishInfo.nFishType);
		if (dataf == null)
		{
			return;
		}
		GameObject obj = ResourceManager.GetInstance().LoadHab<GameObject>(eResourceType.Fish , dataf.str3dImgName);
		if (obj != null)
		{
			GameObject fish = (GameObject) Instantiate(obj);
			fish.name = obj.name;
			ResourceManager.GetInstance().UnLoadHab(obj.name);
			obj = null;
			FishAI ai = fish.GetComponent<FishAI>();
			if (ai != null)
			{
				// Depth 1 marks a bottom dweller, and the position helpers then keep it near the
				// tank floor.
				ai.isUnderAqua = (dataf.nAquariumDepth == 1)? true : false;
				ai.fishType = eFishType.eAquaFish;
				ai.AnimationPlay("idle");
				if (rootAquafish != null)
				{
					fish.transform.parent = rootAquafish.transform;
				}
				// Fish larger than 200 face +x or -x (yaw 90 or 270), turn fast and move
				// horizontally; smaller fish get a random yaw, slow turning and random movement.
				if (fi.fishInfo.fSize > 200)
				{
					ai.SetRotateSpeed(RotationSpeedForBigFish);
					ai.SetMoveType(eMoveType.eHorizontal);
					fish.transform.localEulerAngles = new Vector3(0,(UnityEngine.Random.Range(0,2) == 0)? 90: 270, 0);
					fish.gameObject.transform.position = GetRandomPostionInAqua(ai);
				} 
				else
				{
					ai.SetRotateSpeed(RotationSpeedForSmallFish);
					ai.SetMoveType(eMoveType.eRandom);
					fish.transform.localEulerAngles = new Vector3(0,UnityEngine.Random.Range(0f,360f), 0);
					fish.gameObject.transform.position = GetRandomPostionInAqua(ai);
				}

				float scale = GetFishScaleForAquarium(fi.fishInfo.fSize);
				fish.transform.localScale  = Vector3.one * scale;
				// The position helper already set a speed, but it ran before the scale on the line
				// above was applied, so the speed is worked out again from the final scale.
				ai.SetSpeed(GetNewMoveSpeed(ai));
				// Dictionary.Add throws if this sequence number is already in the tank.
				aquaFishList.Add(fi.llFishSeq, fish);
			}
		}

	}

	/// <summary>
	/// Bigger fish swim faster. With scale 2.5 the size factor is 1 + 1.5/3 = 1.5, the base becomes
	/// 0.75, and the random factor makes the result anywhere from 0.6 to 2.4.
	/// </summary>
	float GetNewMoveSpeed(FishAI fishAI)
	{
		float scaleForSize = fishAI.gameObject.transform.localScale.x;
		float newSpeed = defaultMoveSpeed * (1f + (scaleForSize - 1f) / 3f)
			* UnityEngine.Random.Range(0.8f, 3.2f);
		return newSpeed;
	}

	/// <summary>
	/// Same setup as AddFishToAqua, but driven by local debug entries (file name, size, seq). Big
	/// fish here start on a tank end through GetHorizontalPositionInAqua, and the speed is not
	/// recomputed after scaling.
	/// </summary>
	public void AddFishToAquaDebug(strFishInfoForDebug fi)
	{
		GameObject obj = ResourceManager.GetInstance().LoadResource<GameObject>(eResourceType.Fish, fi.fileName);
		if (obj != null)
		{
			
			GameObject fish = (GameObject) Instantiate(obj);
			fish.name = obj.name;
			obj = null;
			FishAI ai = fish.GetComponent<FishAI>();
			if (ai != null)
			{
				ai.fishType = eFishType.eAquaFish;
				ai.AnimationPlay("idle");
				if (rootAquafish != null)
				{
					fish.transform.parent = rootAquafish.transform;
				}
				if (fi.size > 200)
				{
					ai.SetRotateSpeed(RotationSpeedForBigFish);
					ai.SetMoveType(eMoveType.eHorizontal);
					fish.transform.localEulerAngles = new Vector3(0, (UnityEngine.Random.Range(0,2) == 0)? 90: 270, 0);
					fish.gameObject.transform.position = GetHorizontalPositionInAqua(ai);
				} 
				else
				{
					ai.SetRotateSpeed(RotationSpeedForSmallFish);
					ai.SetMoveType(eMoveType.eRandom);
					fish.transform.localEulerAngles = new Vector3(0,UnityEngine.Random.Range(0f,360f), 0);
					fish.gameObject.transform.position = GetRandomPostionInAqua(ai);
				}
				fish.transform.localScale  = Vector3.one * GetFishScaleForAquarium(fi.size);
				aquaFishList.Add(fi.seq, fish);
			}
		}

		

	}
	
	/// <summary>
	/// Maps a fish size to a display scale by linear interpolation between the Sizes and Scales
	/// tables, using the bracket the size falls in. Example: size 300 gives index 3, fraction
	/// (300-200)/(400-200) = 0.5, scale 1.5 + 1.0*0.5 = 2.0. Size 25 gives 0.8.
	/// </summary>
	private float GetFishScaleForAquarium(float size)
	{
		int index = 0;	// 0부터 7까지의 index가 나온다.
		if (size < 50)
		{
			index = 0;
		}
		else if ( size < 100)
		{
			index = 1;
		}
		else if ( size < 200 )
		{
			index = 2;
		}
		else if (size < 400)
		{
			index = 3;
		}
		else if (size < 800)
		{
			index = 4;
		}
		else if (size < 1500)
		{
			index = 5;
		}
		else if (size < 3000)
		{
			index = 6;
		}
		else {
			index = 7;
		}

		float scale = 1;
		// Index 7 has no upper neighbour, so any size of 3000 or more is clamped to the last
		// scale, 7.
		if (index + 1 >= Scales.Length)
		{
			scale = Scales[Scales.Length - 1];
		}
		else
		{
			scale = Scales[index] + (Scales[index + 1] - Scales[index])  * ((size -Sizes[index])/(Sizes[index+1] - Sizes[index]));
		}

		
		return scale;
	}

	/// <summary>
	/// Looks up a debug fish's size by file name and falls back to 100 when no entry matches.
	/// </summary>
	private float GetFishSizeInAquaNotServer(string name)
	{
		foreach (strFishInfoForDebug fi in Global.fishInfoListDebug)
		{
			if (fi.fileName == name)
			{
				return fi.size;
			}
		}

		return 100;
	}

	/// <summary>
	/// Both tables must stay the same length and the Sizes values must rise, because the
	/// interpolation reads the same index from each.
	/// </summary>
	private static float[] Sizes = {0f, 50f, 100f, 200f, 400f, 800f, 1500f, 3000f};
	private static float[] Scales = {0.7f, 0.9f, 1.1f, 1.5f, 2.5f, 3.5f, 4.5f, 7f};

	public GameObject GetFishInAqua(long fishSeq)
	{
		if (!aquaFishList.ContainsKey(fishSeq))
		{
			return null;
		}
		return aquaFishList[fishSeq];
	}

	/// <summary>
	/// Removes the entry from the map before destroying the object, and returns false when the
	/// sequence number is unknown.
	/// </summary>
	public bool RemoveFishInAqua(long fishSeq)
	{
		if (!aquaFishList.ContainsKey(fishSeq))
		{
			return false;
		}
		GameObject obj = aquaFishList[fishSeq];
		aquaFishList.Remove(fishSeq);

		Destroy(obj);
		return true;
	}

	public void RemoveAllFishInAqua()
	{
		aquaFishList.Clear();
	}

	/// <summary>
	/// Picks a target on the far x wall of a box widened to 55% half-extents, i.e. 10% past the
	/// tank. A fish within 2% of either end heads to the opposite end; otherwise yaw under 180
	/// (such as the 90 set at spawn) picks the +x end.
	/// </summary>
	public Vector3 GetHorizontalPositionInAqua(FishAI fishAI)
	{
		Vector3 pos = new Vector3();

		Vector3 a1 = transform.position - sizeAqua*0.55f;
		Vector3 a2 = transform.position  + sizeAqua*0.55f;
		// x의 결정
		float percentPos = (fishAI.gameObject.transform.position.x - a1.x)/(a2.x - a1.x);
		// -90도 or 90도 
		if (percentPos < 0.02f)
		{
			pos.x = a2.x;
		}
		else if (percentPos > 0.98f)
		{
			pos.x = a1.x;
		}
		else
		{
			if (fishAI.transform.localEulerAngles.y < 180f)
			{
				pos.x = a2.x;
			}
			else
			{
				pos.x = a1.x;
			}
		}
		
		// Bottom dwellers get a y from the real tank floor (0.5 half-height) up to 0.6 above it,
		// capped at the widened top. With height 5 centred at 0 that is -2.5 to -1.9; other fish
		// get any height in the widened box.
		pos.z = UnityEngine.Random.Range(a1.z, a2.z);
		float underoffset = 0;
		if (!fishAI.isUnderAqua)
		{
			pos.y = UnityEngine.Random.Range(a1.y, a2.y);
		}
		else
		{
			underoffset = UnityEngine.Random.Range(0f, 0.6f);
			pos.y = Mathf.Min(transform.position.y - sizeAqua.y * 0.5f + underoffset, a2.y);
		}



		// Every new target also rerolls the fish's speed.
		fishAI.SetSpeed(GetNewMoveSpeed(fishAI));
		return pos;
	}
	/// <summary>
	/// Same as the horizontal picker but inside the unwidened tank box, with a random x instead of
	/// an end wall.
	/// </summary>
	public Vector3 GetRandomPostionInAqua(FishAI fishAI)
	{
		Vector3 pos = new Vector3();
		
		Vector3 a1 = transform.position - sizeAqua*0.5f;
		Vector3 a2 = transform.position  + sizeAqua*0.5f;
	
		pos.x = UnityEngine.Random.Range(a1.x, a2.x);
		pos.z = UnityEngine.Random.Range(a1.z, a2.z);
		float underoffset = 0;
		if (!fishAI.isUnderAqua)
		{
			pos.y = UnityEngine.Random.Range(a1.y, a2.y);
		}
		else
		{
			underoffset = UnityEngine.Random.Range(0f, 0.6f);
			pos.y = Mathf.Min(transform.position.y - sizeAqua.y * 0.5f + underoffset, a2.y);
		}

		fishAI.SetSpeed(GetNewMoveSpeed(fishAI));
		return pos;
	}

	bool m_bFocusPicture = false;	// 사진 찍는 중일때, 부량자가 움직이지 않도록 개별 부량자 고정시킴.
	/// <summary>
	/// Open interval on a fish's local x; while the photo flag is set, fish inside it are frozen.
	/// </summary>
	float m_cameraPos1 = 998;
	float m_cameraPos2 = 1002;

	/// <summary>
	/// Turning the flag off releases every fish in the tank, because AquaUpdate only ever sets
	/// isStop to true.
	/// </summary>
	public void FishCollectOnePosition(bool isCollect)
	{
		m_bFocusPicture = isCollect;
		if (isCollect == false)
		{
			foreach (KeyValuePair<long, GameObject> item in aquaFishList)
			{
				FishAI aiinfo = item.Value.GetComponent<FishAI>();
				aiinfo.isStop = false;
			}
		}
	}

	/// <summary>
	/// Runs each frame in aquarium mode. A fish stays stopped after it leaves the 998 to 1002
	/// window, until FishCollectOnePosition(false) is called.
	/// </summary>
	void AquaUpdate()
	{
		if (m_bFocusPicture)
		{
			foreach (KeyValuePair<long, GameObject> item in aquaFishList)
			{
				if (item.Value.transform.localPosition.x > m_cameraPos1)
				{
					if (item.Value.transform.localPosition.x < m_cameraPos2)
					{
						FishAI aiinfo = item.Value.GetComponent<FishAI>();
						aiinfo.isStop = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Raised after each fighting fish load finishes in LoadComplete, including a load that used
	/// the fallback model.
	/// </summary>
	public event FishLoadCompleteDelegate m_loadCompleteDelegate;

	ArrayList fishPool = new ArrayList();
	public FishAI fightRealFish;
	public Fish fightRealFishSpec;
	int sizePool = 5;
	float prevSpeed = 0;
	public float crazyModeSpeed = 1.5f;

	//----------------------------------------------------------

	// 싱글톤
	private static FishManager _inst = null;
	/// <summary>
	/// Lazy lookup: the first call finds the scene instance and caches it, and later calls reuse
	/// it.
	/// </summary>
	public static FishManager GetInstance() {
		if(_inst == null) {
			_inst = FindObjectOfType(typeof(FishManager)) as FishManager;
		}
		return _inst;
	}
    //--------------------------------------------------------

	#region Member Variables
	
	public bool isAquarium = false;
	#endregion
	
	
	#region Member Variables
	
	#endregion
	#region Variables
	
	/// <summary>
	/// 초기화 유무에 따라 초기화
	/// </summary>
	private bool isInitialize = false;
    /// <summary>
    /// Runs once. Outside aquarium mode it subscribes LoadComplete to the resource loader's event;
    /// Release removes the same handler.
    /// </summary>
    private void Init()
    {
		if (isInitialize)
		{
			return;
		}
		isInitialize = true;
		if (isAquarium)
		{
			
		}
		else
		{
			ResourceManager.GetInstance ().m_loadHabEventHandler += new LoadHabDelegate(LoadComplete);
		}
    }
	#endregion
	#region MonoBehaviour Functions
	
	void Start()
	{
		if (isAquarium)
		{
		}
		else
		{
			GameManager.GetInstance().Init();
		}
	}

	public void Release()
	{
		if (ResourceManager.IsExist() && !isAquarium)
		{
			// C# removes a delegate by matching its target and method, so a fresh delegate
			// unsubscribes the one added in Init.
			ResourceManager.GetInstance ().m_loadHabEventHandler -= new LoadHabDelegate(LoadComplete);
		}

		if (fightRealFish != null) Destroy(fightRealFish);
		fightRealFish = null;
		fightRealFishSpec = null;

		if (aquaFishList != null)
		{
			aquaFishList.Clear();
		}
	}

	void Update()
	{
		if (Global.isUpdateDisable)
		{
			return;
		}
		if (isAquarium)
		{
			AquaUpdate();
		}
		else
		{
		}
	}

	#endregion
	void OnGUI()
	{
	}

	/// <summary>
	/// Always reports true, whether or not a fighting fish exists.
	/// </summary>
	public bool Bite()
	{
		if (fightRealFish)
		{
			fightRealFish.ChangeState(eFishAIState.eBiting);
		}
		return true;;
	}
	public bool Hooking()
	{
		if (fightRealFish)
		{
			return fightRealFish.Hooking();
		}
		return false;
	}

	public void Pump_Left()
	{
		if (fightRealFish)
		{
			fightRealFish.Pump_Left();
		}
	}
	
	public void Pump_Right()
	{
		if (fightRealFish)
		{
			fightRealFish.Pump_Right();
		}
	}
	
	public void Pump_Center()
	{
		if (fightRealFish)
		{
			fightRealFish.Pump_Center();
		}
	}

	public void Reeling(float dist)
	{
		if (fightRealFish)
		{
			fightRealFish.Reeling(dist);
		}
	}

	public void Runaway()
	{
		if (fightRealFish)
		{
			fightRealFish.Runaway();
		}
	}

	#region Public Functions

	const float RotationSpeedForSmallFish = 1f;
	const float RotationSpeedForBigFish = 30f;

	const int cMinSpeed = 5;
	const int cMaxSpeed = 12;
	const int cMinY = 10;
	const int cMaxY = 20;
	const float cDistanceSuccess = 2.0f;
	const float cStandardFishSize = 100f;

	/// <summary>
	/// Resets the body and animation rotations, returns the AI to swimming and hides the object, so
	/// it can be shown again later.
	/// </summary>
	public void ReleaseFightingFish()
	{
		if (fightRealFish == null)
		{
			return;
		}
		
		fightRealFish.transform.localEulerAngles = new Vector3(0f,0f,0f);
		
		fightRealFish.animationTarget.transform.localEulerAngles = new Vector3(0f,0f,0f);
		fightRealFish.ChangeState(eFishAIState.eSwimming);
		fightRealFish.gameObject.SetActiveRecursively(false);
	}

	public FishAI GetFightingFish()
	{
		return fightRealFish;
	}
	public Fish GetFightingFishSpec()
	{
		return fightRealFishSpec;
	}

	public void AddFightingFish(Fish fishSpec)
	{
		Init ();
		CreateFightFish(fishSpec);
	}
	
	/// <summary>
	/// Destroys any current fighting fish and asks for a load tagged with this object's name; the
	/// result arrives asynchronously in LoadComplete.
	/// </summary>
	void CreateFightFish(Fish fishSpec)
	{
		if (fightRealFish != null)
		{
			Destroy(fightRealFish.gameObject);
		}
		ResourceManager.GetInstance().LoadHab(eResourceType.Fish, fishSpec.m_fishTypeMaster.str3dImgName, name);
	}

    void LoadComplete(UnityEngine.Object fishObj, eResourceType type, long id, string scriptName)
    {
		// Only loads requested under this object's name are handled; other listeners' results are
		// ignored.
		if ( scriptName != gameObject.name) return;

        if (fishObj == null)
        {
			// A failed load waits one frame and then requests the Foxface model, which comes back
			// through this handler again.
			StartCoroutine(LoadDefaultFish());
            return;
        }

        GameObject fish = (GameObject)Instantiate(fishObj);
        ResourceManager.GetInstance().UnLoadHab(fishObj.name, scriptName);
        fish.name = fishObj.name;

        if (isAquarium == false)
            FightingFishInit(fish);

        if (m_loadCompleteDelegate != null)
        {
            m_loadCompleteDelegate();
        }
    }

	IEnumerator LoadDefaultFish()
	{
		yield return null;
		ResourceManager.GetInstance().LoadHab(eResourceType.Fish, "Foxface", name);
	}

	void FightingFishInit(GameObject fish)
	{
		if (fish != null)
		{
			fish.transform.parent = gameObject.transform;
			fightRealFish = fish.GetComponent<FishAI>();
		}

		FightingFishUpdate();
	}
	/// <summary>
	/// Needs fightRealFishSpec to be set, which SetFightingFishSpec does before starting the load.
	/// Size 150 gives scale 1.5. The fish is placed 0.6 of its height below the water line and left
	/// inactive.
	/// </summary>
	void FightingFishUpdate()
	{
		if (fightRealFish == null)
		{
			return;
		}

		fightRealFish.fishType = eFishType.eFightingFish;
		float scaleForSize = 0.01f * fightRealFishSpec.m_size;		
		fightRealFish.transform.localScale = new Vector3(scaleForSize, scaleForSize , scaleForSize);
		fightRealFish.isStop = true;
		float fishHeight = fightRealFish.GetHeight();
		Vector3 pos =  GetSpawnPosition(false);
		pos.y = fishHeight * -0.6f;
		fightRealFish.transform.position = pos;
		
		fightRealFish.fishType = eFishType.eFightingFish;
		// The integer overload of Random.Range excludes the upper bound, so the speed is 0.5 to
		// 1.1.
		float moveSpeed = UnityEngine.Random.Range(cMinSpeed, cMaxSpeed) * 0.1f;
		fightRealFish.SetSpeed(moveSpeed);
		fightRealFish.SetRotateSpeed(RotationSpeedForSmallFish);
		if (GameManager.GetInstance().fishingFloat != null)
		{
			fightRealFish.SetMoveTargetPosition(GameManager.GetInstance().fishingFloat.transform.position);
		}
		else
		{
		}
		
		fightRealFish.isStop = false;

		fightRealFish.SetActive(true);
		fightRealFish.ShowMesh(false);

		// 큰물고기인지 컨트롤 하는 부분
		fightRealFish.isBig = fightRealFishSpec.m_big;
		
		fightRealFish.gameObject.SetActiveRecursively(false);
	}

	public void RemoveFightingFish()
	{
		if (fightRealFish)
		{
			fightRealFish.gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Hides every active object in the pool without removing it.
	/// </summary>
	public void RemoveExtraFish()
	{
		GameObject obj = null;
		for(int i=0; i<fishPool.Count; i++)
		{
			obj = (GameObject)fishPool[i];
			if (obj.active)
			{
    			obj.SetActiveRecursively(false);
			}
		}
	}
	
	public void RemoveAllFish()
	{
		RemoveExtraFish();
		RemoveFightingFish();
	}

	/// <summary>
	/// Anchors on the point the cast reaches in front of the player, then adds side and forward
	/// offsets of -2 to 2. When the fish is not near the float, it is pushed a further 3 to the
	/// side in the direction of its side offset, giving a sideways offset of 3 to 5 either way.
	/// </summary>
	public Vector3 GetSpawnPosition(bool isNearFloatingPoint)
	{
		Player player = GameManager.GetInstance().GetPlayer();
		
		// 플레이어가 있는 곳
		Vector3 refPosition = new Vector3();
		refPosition = player.GetPlayerModelTransform().position + player.GetPlayerModelTransform().forward * GameManager.GetInstance().GetCastingDistance();
		
		
		Vector3 fishPosition = new Vector3();
		float start = UnityEngine.Random.Range(0f,40f) * 0.1f;
		float start2 = UnityEngine.Random.Range(0f,40f) * 0.1f;
		float fOffset = start - 2.0f;
		float fOffset2 = start2 - 2.0f;
		
		// 플로팅포인트 근처이면
		if (isNearFloatingPoint)
		{
			fishPosition = refPosition + player.GetPlayerModelTransform().right * fOffset + player.GetPlayerModelTransform().forward * fOffset2;
		}
		else
		{
			float offset;
			if (fOffset <= 0.0f)	offset = -3.0f;
			else offset = 3.0f;
			fishPosition = refPosition + player.GetPlayerModelTransform().right * fOffset + player.GetPlayerModelTransform().forward * fOffset2 + player.GetPlayerModelTransform().right * offset;
		}
		
		// Integer Range 10 to 19 times -0.1 gives a depth of -1.0 to -1.9.
		fishPosition.y = UnityEngine.Random.Range(cMinY, cMaxY) * -0.1f;
		
		return fishPosition;
	}
	
	/// <summary>
	/// The x and z offsets fall between -3 and 3 around the float, with the same depth band as
	/// GetSpawnPosition; the zero vector is returned when there is no float.
	/// </summary>
	public Vector3 GetRandomPositionNearFloat()
	{
		Vector3 pos = new Vector3();
		Vector3 offset = new Vector3();
		float minOffset = 0.0f;
		float maxOffset = 60;
		float radomValue = UnityEngine.Random.Range(minOffset,maxOffset) * 0.1f;
		offset.x = radomValue - (maxOffset - minOffset) * 0.5f * 0.1f;
		offset.y = UnityEngine.Random.Range(cMinY, cMaxY) * -0.1f;
		float radomValue2 = UnityEngine.Random.Range(minOffset,maxOffset) * 0.1f;
		offset.z = radomValue2 - (maxOffset - minOffset) * 0.5f * 0.1f;
		if (GameManager.GetInstance().fishingFloat != null)
		{
			pos = GameManager.GetInstance().fishingFloat.transform.position + offset;
		}
		else
		{
		}
		
		return pos;
	}
	
	public Vector3 GetCurrentFishPosition()
	{
		if (fightRealFish)
		{
			return fightRealFish.transform.position;
		}
		return new Vector3(0,0,0);
	}
	
	public Transform GetCurrentFishTransform()
	{
		if (fightRealFish)
		{
			return fightRealFish.transform;
		}
		return null;
	}

	public Transform GetCurrentFishMouth()
	{
		if (fightRealFish && fightRealFish.mouth)
		{
			return fightRealFish.mouth.transform;
		}
		return null;
	}
	
	public int GetCurrentFishGrade()
	{
		if (fightRealFish)
		{
			return fightRealFish.sizeGrade;
		}
		return 0;
	}

	public eFishAIState GetCurrentFishState()
	{
		if (fightRealFish)
		{
			return fightRealFish.GetCurrentState();
		}
		return eFishAIState.eNone;

	}

	/// <summary>
	/// In debug mode the model is always reloaded. Otherwise it is reloaded only on first use or
	/// when the id changes; the same id reuses the model already loaded and only reapplies the
	/// spec.
	/// </summary>
	public void SetFightingFishSpec(Fish fish)
	{
		if (fish == null)
		{
		}
		if (Global.Debugging)
		{
			fightRealFishSpec = fish;
			AddFightingFish(fish);
			return;
			
		}
		if (fightRealFishSpec == null)
		{
			fightRealFishSpec = fish;
			AddFightingFish (fish);
		}
		else if (fightRealFishSpec.m_id != fish.m_id)
		{
			fightRealFishSpec = fish;
			AddFightingFish (fish);
		}
		else
		{
			fightRealFishSpec = fish; 
			FightingFishUpdate();
		}
	}

	public void SetAutoAddFish(bool isAuto)
	{
		GameConst.m_isAutoCreateFish = isAuto;
	}

	/// <summary>
	/// Needs a fighting fish. Turning the mode on saves the current speed; turning it off restores
	/// that speed, using 1 if the saved speed was 0.
	/// </summary>
	public void CrazyMode(bool onoff)
	{
		FishAI fishAI = fightRealFish;
		if (onoff)
		{
			prevSpeed = fishAI.GetSpeed();
			fishAI.SetSpeed(crazyModeSpeed);
		}
		else {
			if (prevSpeed == 0f) prevSpeed = 1f;
			fishAI.SetSpeed(prevSpeed);
		}
	}
	
	/// <summary>
	/// Caught when the fish is closer than 2 units to the player model, and false when there is no
	/// player.
	/// </summary>
	bool CheckForCatch()
	{
		Player player = GameManager.GetInstance().GetPlayer();
		if (player == null)
		{
			return false;
		}
		FishAI fishAI = fightRealFish;

		float fDist = (fishAI.gameObject.transform.position - player.GetPlayerModelTransform().position).magnitude;
		
		if (fDist < cDistanceSuccess)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Reads the first sizePool (5) entries of fishPool, so the pool must hold at least that many.
	/// It reactivates and returns the first inactive one, or returns null when none is free.
	/// </summary>
	GameObject GetUsefulFishInPool()
	{
		GameObject obj = null;
		for(int i=0; i<sizePool; i++)
		{
			obj = (GameObject)fishPool[i];
			if (!obj.active)
			{
				obj.SetActiveRecursively(true);
				FishAI fishAI = (FishAI)obj.GetComponent("FishAI");
				fishAI.HideBone();
				return obj;
			}
		}
		return null;
	}

	public bool IsBigFish()
	{
		if (fightRealFishSpec.m_big)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Checked only while connected: the fish counts as a boss when its type matches the boss type
	/// of the selected fishery point.
	/// </summary>
	public bool IsBossFish()
	{
		if (NetFish.instance.IsConnected())
		{
			_FISHING_FisheryPointMastInfo fisheryPoint = RegionData.GetFisheryPoint(GameState.m_selectedFisheryPoint);
			if (fisheryPoint == null)
			{
				return false;
			}
			if (fisheryPoint.nBossFishType == fightRealFishSpec.m_fishMaster.nFishType)
			{
				return true;
			}
			return false;
		}
		
		return false;
	}
	
	public void PlayLandingAnimation()
	{
		if (fightRealFish == null)
		{
			return;
		}
		fightRealFish.AnimationStop();
		fightRealFish.AnimationPlay("landing");
	}

	#endregion
}

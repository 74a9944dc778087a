/*
 * Pools, places and toggles the fishing scene's visual effects. Start makes one hidden copy of
 * each ripple and landing prefab under this object. After that, AddEffect and DeleteEffect only
 * move and switch on or off the copy for a given type. PlayEffect and StopEffect do the same for
 * the jump and landing ripples, which are plain GameObjects driven by their Animation. Each Update
 * spawns a trail effect behind the trail target at a fixed interval and, while the GUI is ready,
 * keeps the casting mark in front of the player model.
 */
using UnityEngine;
using System.Collections;

public class EffectManager : MonoBehaviour 
{
	/// <summary>
	/// When false, Start creates nothing, Update returns at once, and AddEffect, DeleteEffect and
	/// AddTrailEffect do nothing.
	/// </summary>
	public bool	isUse					= true;
	public bool	isTrail 				= false;
	public Transform	trailTransform	= null;
	public Effect	fishSprayTrailEffect	= null;
	public Effect	fishSprayCrazyTrailEffect	= null;
	public	float	trailCreateTime		= 0.2f;
	private	eTrailEffectType	currentTrailEffectType	= eTrailEffectType.eFishSpray;
	/// <summary>
	/// One pool per trail type, searched by GetUsefulIndex for an Effect that is not alive; this
	/// class only reads and clears these lists.
	/// </summary>
	public ArrayList	trailEffectPool		= new ArrayList();
	public ArrayList	trailEffectCrazyPool= new ArrayList();


	/// <summary>
	/// Indexed by casting eEffectType to int. Start fills slots 0 to 5 from the six Effect fields
	/// below, in that order. Any slot left null makes AddEffect and DeleteEffect log an error and
	/// return.
	/// </summary>
	private Effect[]	effectList	= new Effect[9];
	private int			EFFECT_POOL_SIZE		= 3;
	public Effect		rippleFloat			= null;
	public Effect		rippleBite				= null;
	public Effect		rippleHooking			= null;
	public Effect		rippleHookingFail		= null;
	public 	Effect		spray_Landing			= null;
	public	Effect		waterdrop_Landing		= null;
	private	float		timeElapse = 0;

	public bool isWaterRipple = true;
	public	GameObject	rippleFishJumpStartPrefab	= null;
	public	GameObject	rippleFishJumpEndPrefab	= null;
	private GameObject	rippleFishJumpStart	= null;
	private GameObject	rippleFishJumpEnd	= null;
	public	GameObject	fishObject			= null;
	public	GameObject	castingMark			= null;
	private	GameObject	rippleLanding		= null;
	/// <summary>
	/// Distance along the player model's forward direction at which Update places the casting mark.
	/// </summary>
	private float 	CastingDistance 		= 27f;



	private static EffectManager _inst = null;
	
	public static EffectManager	GetInstance()
	{
		if(_inst == null)	
		{
			_inst =	GameObject.Find("EffectManager").GetComponent<EffectManager>();
		}	
		return _inst;	
	}

	void Start ()
	{
		if (isUse == false)
				return;
		
		// instantiate effects
		effectList[0]	= (Effect)Instantiate(rippleFloat);
		// Each copy starts hidden and is parented here so it moves with this manager.
		effectList[0].SetAlive(false);
		effectList[0].transform.parent	= transform;
		
		effectList[1]	= (Effect)Instantiate(rippleBite);
		effectList[1].SetAlive(false);
		effectList[1].transform.parent	= transform;
		
		effectList[2]	= (Effect)Instantiate(rippleHooking);
		effectList[2].SetAlive(false);
		effectList[2].transform.parent	= transform;
		
		effectList[3]	= (Effect)Instantiate(rippleHookingFail);
		effectList[3].SetAlive(false);
		effectList[3].transform.parent	= transform;

		effectList[4]	= (Effect)Instantiate(spray_Landing);		
		effectList[4].SetAlive(false);
		effectList[4].transform.parent	= transform;

		effectList[5]	= (Effect)Instantiate(waterdrop_Landing);
		effectList[5].SetAlive(false);
		effectList[5].transform.parent	= transform;
		
		if(rippleFishJumpStartPrefab)
		{
			rippleFishJumpStart	= (GameObject)Instantiate(rippleFishJumpStartPrefab);
			rippleFishJumpStart.transform.parent	= transform;
			// Parked at z -100 until PlayEffect moves it to the jump point.
			rippleFishJumpStart.transform.position	= new Vector3(0, 0, -100);
		}
		if(rippleFishJumpEndPrefab)
		{
			rippleFishJumpEnd	= (GameObject)Instantiate(rippleFishJumpEndPrefab);
			rippleFishJumpEnd.transform.parent	= transform;
			rippleFishJumpEnd.transform.position	= new Vector3(0, 0, -100);
		}
		
		if (fishObject != null)
			fishObject.SetActiveRecursively(false);
			
		if(rippleFishJumpEndPrefab)
		{
			// The landing ripple is a separate copy of the jump-end prefab at a fixed local
			// offset, so PlayEffect can show it without positioning it.
			rippleLanding	= (GameObject)Instantiate(rippleFishJumpEndPrefab);
			rippleLanding.transform.parent	= transform;
			rippleLanding.transform.localPosition	= new Vector3(0.32f, 1.22f, 2.0f);
			rippleLanding.name	= "rippleLanding";
			rippleLanding.SetActiveRecursively(false);
		}
	}

	void Update ()
	{
		if (Global.isUpdateDisable)	 return;
		
		if (!isUse)	return;
		
   		// trail 시스템
		if(isTrail)
		{
			// Returning here also skips the casting-mark update below for this frame.
			if(trailTransform == null)	return;
			
			// With trailCreateTime 0.2 at 60 fps, the countdown drops about 0.0167 per frame, so a
			// trail effect spawns roughly every 12 frames.
			if(timeElapse <= 0.0f)
			{
				Vector3	createPos	= trailTransform.position;
				// Raised 0.3 above the target, and turned 180 degrees about y when the fish moves
				// left so the effect faces its heading.
				createPos.y += 0.3f;
				Vector3	createAngle	= new Vector3(0, 0, 0);
				FishAI	fishAI	= trailTransform.GetComponent<FishAI>();
				if(fishAI)
				{	
					if(fishAI.GetMoveDirection() == eMoveDirection.eLeft)
					{
						createAngle.y = 180.0f;
					}
				}
				AddTrailEffect(currentTrailEffectType, createPos, createAngle);
				timeElapse	= trailCreateTime;
			}
			else
			{
				timeElapse	-= Time.deltaTime;
			}
		}
		
		if(GUIManager.GetInstance().GetState() == eGUIState.eReady)
		{	
			if(GameManager.GetInstance().GetPlayer() != null)
			{
				// Forward scaled by 27 with y flattened; forward (0,0,1) gives (0,0,27). This is
				// measured from the world origin, not from the player's position.
				Vector3 	pos = GameManager.GetInstance().GetPlayer().GetPlayerModel().transform.forward * CastingDistance; 
				pos.y = 0f;
				castingMark.transform.position = pos;
			}
		}
	}

	/// <summary>
	/// Drops references only; nothing is destroyed, so the instantiated copies stay in the scene
	/// under this object.
	/// </summary>
	public	void	Release()
	{
		trailTransform			= null;
		
		fishSprayTrailEffect	= null;
		fishSprayCrazyTrailEffect= null;
		
		for(int i=0; i<trailEffectPool.Count; i++)
			trailEffectPool[i]		= null;
		
		for(int i=0; i<trailEffectCrazyPool.Count; i++)
			trailEffectCrazyPool[i]		= null;
		
		rippleBite				= null;
		rippleFishJumpEnd		= null;
		rippleFishJumpEndPrefab	= null;
		rippleFishJumpStart		= null;
		rippleFishJumpStartPrefab		= null;
		rippleFloat				= null;
		rippleHooking			= null;
		rippleHookingFail		= null;
		
		for(int i=0; i<effectList.Length; i++)	effectList[i] = null;
		
		spray_Landing			= null;
		waterdrop_Landing		= null;
	}
	
	
	public	void	ShowZoomInEffect(bool show)
	{
		if(show)
		{
			if (fishObject != null)
			{
				fishObject.transform.localPosition = GameManager.GetInstance().fishingFloat.transform.localPosition;
				fishObject.SetActiveRecursively(true);
			}
		}
		else
		{
			if (fishObject != null)
				fishObject.SetActiveRecursively(false);
		}
	} 

	public	void	SetTrailTarget(Transform target)
	{
		trailTransform	= target;
		// Reset so the first trail effect appears on the next Update instead of after a full
		// interval.
		timeElapse = 0;
	}
	
	public	void	SetTrailEffectType(eTrailEffectType type)
	{
		currentTrailEffectType	= type;
	}
	
	private	void AddTrailEffect(eTrailEffectType type, Vector3 pos, Vector3 angle)
	{
		if (!isUse)
			return;
		
		// When every pooled effect is alive, index 0 comes back, so the first pooled effect is
		// moved to the new spot.
		int index = GetUsefulIndex(type);
		Effect e = null;
		if(type == eTrailEffectType.eFishSpray)
		{
			e	= (Effect)trailEffectPool[index];
		}
		else if(type == eTrailEffectType.eFishSparyCrazy)
		{
			e	= (Effect)trailEffectCrazyPool[index];
		}
		
		if ( e != null)
		{
			e.transform.position = pos;
			e.transform.localEulerAngles = angle;
			e.SetAlive(true);
		}
	}

	/// <summary>
	/// Returns the position of the first pooled effect that is not alive, or 0 when all are alive
	/// or the type matches neither pool.
	/// </summary>
	private	int GetUsefulIndex(eTrailEffectType type)
	{
		int	i	= 0;
		if(type == eTrailEffectType.eFishSpray)
		{
			foreach(Effect e in trailEffectPool)
			{
				if(!e.GetAlive())	return i;
				i++;
			}
			return 0;
		}
		else if(type == eTrailEffectType.eFishSparyCrazy)
		{
			foreach(Effect e in trailEffectCrazyPool)
			{
				if(!e.GetAlive())	return i;
				i++;
			}
			return 0;
		}
		
		return 0;
	}

	
	public void AddEffect(eEffectType type, Vector3 pos)
	{
		if (!isUse)
			return;
		
		if( effectList[(int)type] == null )	
		{
			Debug.LogError("EffectManager.AddEffect() effect is null. type = "+type.ToString());
			return;
		}
			// There is one copy per type, so a second call before it ends moves the running effect
			// rather than adding another.
			effectList[(int)type].transform.position	= pos;
			effectList[(int)type].SetAlive(true);
	}
		
	public void AddEffectBillBoard(eEffectType type, Vector3 pos, Camera camera)
	{
	}
		
	public void DeleteEffect(eEffectType type)
	{
		if (!isUse)
			return;
		
		if(effectList[(int)type] == null)
		{
			Debug.LogError("EffectManager.DeleteEffect() effect is null. type = "+type.ToString());
			return;
		}
		effectList[(int)type].SetAlive(false);
	}
	
	/// <summary>
	/// Intersects the fishing line with the plane y = 0 using t = n·(p0 − start) / n·(end − start).
	/// For start (0,4,0) and end (6,−2,0), t = −4/−6 ≈ 0.667, giving the point (4,0,0). Returns the
	/// zero vector with a warning when the line or its ends are not set.
	/// </summary>
	private	Vector3	GetCrossPoint()
	{
		Vector3	pos	= new Vector3(0, 0, 0);
		if(GameManager.GetInstance().fishingLine == null)
		{
			Debug.LogWarning("EffectManager.GetCrossPoint() fishingLine is null");
			return pos;
		}
			
		if(GameManager.GetInstance().fishingLine.target == null || GameManager.GetInstance().fishingLine.lineStartPoint == null)
		{
			Debug.LogWarning("EffectManager.GetCrossPoint() fishingLine is not set");
			return pos;
		}
			
		// plane과	fishing line의 교점을 찾습니다.
		Vector3	normal	= new Vector3(0, 1, 0);
		Vector3	pointOnPlane	= new Vector3(0, 0, 0);
		
		Vector3	start		= GameManager.GetInstance().fishingLine.lineStartPoint.transform.position;
		Vector3	end		= GameManager.GetInstance().fishingLine.target.position;
		
		float	t	= Vector3.Dot(normal, pointOnPlane - start) / Vector3.Dot(normal, end - start);
		
		pos	= start + t * (end - start);
		
		return pos;
	}
	
	public void	PlayEffect(eEffectType type, Vector3 pos)
	{
		switch(type)
		{
			case eEffectType.eFishJumpStart:
			{
				if(rippleFishJumpStart)
				{
					// Dropped 0.2 below the given point. Stop before Play restarts the animation
					// from its beginning even if it is still running.
					pos.y	-= 0.2f;
					rippleFishJumpStart.transform.position	= pos;
					rippleFishJumpStart.SetActiveRecursively(true);
					Animation ani	= rippleFishJumpStart.GetComponent<Animation>();
					ani.Stop();
					ani.Play();
				}
			}
			break;
			case eEffectType.eFishJumpEnd:
			{
				if(rippleFishJumpEnd)
				{
					pos.y	-= 0.2f;
					rippleFishJumpEnd.transform.position	= pos;
					rippleFishJumpEnd.SetActiveRecursively(true);
					Animation ani	= rippleFishJumpEnd.GetComponent<Animation>();
					ani.Stop();
					ani.Play();
				}
			}
			break;
			case eEffectType.eFishLanding:
			{
				// The landing ripple keeps the local position set in Start and is not moved here.
				if(rippleLanding == null) return;
				
				rippleLanding.SetActiveRecursively(true);
				Animation ani	= rippleLanding.GetComponent<Animation>();
				ani.Play();
			}
			break;
		}
	}
	
	public	void StopEffect(eEffectType type)
	{
		switch(type)
		{
			case eEffectType.eFishJumpStart:
			{
				if(rippleFishJumpStart != null)
				{
					rippleFishJumpStart.SetActiveRecursively(false);
				}
			}
			break;
			case eEffectType.eFishJumpEnd:
			{
				if(rippleFishJumpEnd != null)
				{
					rippleFishJumpEnd.SetActiveRecursively(false);
				}
			}
			break;
			case eEffectType.eFishLanding:
			{
				if(rippleLanding != null)
				{
					rippleLanding.SetActiveRecursively(false);
				}
			}
			break;
		}
	}
	
	public	void	SetTrail(bool bTrail)
	{
		isTrail	= bTrail;
	}
		

}

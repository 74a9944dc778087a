/*
 * Drives one fish through a small state machine and supplies the movement, jump, animation and
 * display helpers that the states call. ChangeState exits the current FishAIState, creates a fresh
 * state object, enters it and records its enum, and Update then ticks that state every frame (or
 * once per interval). Movement is a two-step interpolation: SetMoveTargetPosition records start
 * and target position and facing, and Move first turns the fish toward the target and then lerps
 * it there, returning false on arrival. Jump follows a ballistic arc from the point JumpStart
 * recorded. Reeling stores a pending offset in reelingAmount, and the next Move or Jump applies it
 * and clears it.
 */
using UnityEngine;

/// <summary>
/// Contract for fish behaviours: ChangeState calls enter with the owning fish when the state
/// becomes current, and calls exit before the state is replaced.
/// </summary>
public abstract class FishAIState
{
	public abstract void enter( FishAI fish );
	public abstract void exit();
		
	public abstract void Update();
	
	public abstract void OnGUI();
};

public class FishAI : MonoBehaviour
{
	public eFishType fishType			= eFishType.eNone;
	
	public bool isStop					= false;
	public bool isJumpEnable			= false;

	public bool isUnderAqua				= false;
	public string currStateString		= null;	
	public GameObject mouth				= null;
	
	public FishAIState currentState		= null;
	
	/// <summary>
	/// Kept in step with currentState by ChangeState, so a value of eFighting means currentState is
	/// a FightState; the casts in Pump_*, Stun and GetMoveDirection rely on this.
	/// </summary>
	private eFishAIState currentStateEnum = eFishAIState.eNone;
	private eMoveType	moveType		= eMoveType.eRandom;

	/// <summary>
	/// Lerp parameter for the current move. It is reset to 0 by SetMoveTargetPosition, and a value
	/// above 1 means the fish has arrived.
	/// </summary>
	private float timeMove				= 0.0f;     

    public float moveSpeed = 0.5f;
    public float rotateSpeed = 1.0f;

	public Vector3 startPosition		= new Vector3();
	public Vector3 targetPosition		= new Vector3();
	
	private float timeRotate			= 0.0f;  // 회전 타임
	
	private Vector3 startForward		= new Vector3();
	private Vector3 targetForward		= new Vector3();
	
	/// <summary>
	/// Pending world-space offset set by Reeling and consumed by the next Move or Jump, which add
	/// it to the relevant positions and then zero it.
	/// </summary>
	public Vector3 reelingAmount		= new Vector3();
	
	// SizeGrade. 사이즈에 따른 차등 데미지 관리
	public int sizeGrade				= 0;  
	/// <summary>
	/// Integer bounds for Random.Range, which excludes the upper bound, so SetRandomSize yields a
	/// scale from 0.5 to 1.4.
	/// </summary>
	private const int cMinSizeAddFish	= 5;
	private const int cMaxSizeAddFish	= 15;
	[HideInInspector]
	public bool isBig					= false;

	public bool hasLandingSound			= true;
	
	// 물 위에서 움직이는 물 고기의 애니메이션. 예) 멸치	
	public Animation animationTarget	= null;

	// 멸치 전용
	public float height					= 0.0f;
	
	// 이동 방향
	public eFishMoveDirection moveDirection = eFishMoveDirection.eNone;

	// 거리 바탕 타원. jumpStartPos가 원점
	public Vector3 jumpStartPos			= new Vector3( 0.0f, 0.0f, 0.0f );
	
	/// <summary>
	/// When enabled, Update runs the state logic once every timeToUpdate seconds instead of every
	/// frame. For example, with 0.1 s at 60 fps, state logic runs on about one frame in seven.
	/// </summary>
	private bool isUseUpdateInterval 	= false; 
	public float timeToUpdate      		= 0.1f;
	private float elapseTimeForUpdate  	= 0.0f;

	/// <summary>
	/// Set by ApplyDiffPivotMouth and cleared after one LateUpdate, so the mouth adjustment happens
	/// exactly once per request.
	/// </summary>
	private bool isNeedToAdjustToMouthPosition = false;
	
	private const int cMinLength	= 1;
	private const int cMaxLength	= 3;
	 
	
	
	private void Awake()
	{
		// 입 추출
		mouth = UtilityFunction.GetChildObject( this.gameObject, "mouth" );
		if ( mouth == null )
		{
			Debug.LogWarning( "FishAI.Start() mouth is null " );
			// Fallback lookup for a child named "mouse" when no "mouth" child exists.
			mouth = UtilityFunction.GetChildObject( this.gameObject, "mouse" );
		}

		// Runs in Awake so the clip wrap modes are set before the first Update checks
		// normalizedTime.
		SetAnimation();
	}
	
	private void Start()
	{
		this.SetActive( true );
	}
	
	// Update is called once per frame
	void Update ()
	{
		// 업데이트 인터벌
		if ( isUseUpdateInterval == true )
		{
			// Countdown gate: frames return early while time remains, and the frame that finds it
			// spent resets it and falls through.
			if ( elapseTimeForUpdate > 0.0f )
			{
				elapseTimeForUpdate -= Time.deltaTime;
				return;
			}
			else
				elapseTimeForUpdate = timeToUpdate;
		}	
		
		if ( currentState == null ) 
			return;

		// 랜딩 애니메이션 (물 뻠뻠)
		if ( animationTarget != null )
		{
			// Landing loop. "landing" and "landing_standby" use ClampForever, so normalizedTime
			// keeps rising past 1 at the clip end instead of wrapping, and that is how the end is
			// detected. When "landing" ends, the fish cross-fades to standby.
			if ( animationTarget.IsPlaying( "landing" ) == true )
			{
				if ( animationTarget[ "landing" ].normalizedTime >= 1.0f )
				{
					animationTarget.CrossFade( "landing_standby" );
				}
			}
			else if ( animationTarget.IsPlaying( "landing_standby" ) == true )
			{
				if ( animationTarget[ "landing_standby" ].normalizedTime >= 1.0f )
				{
					animationTarget.Stop();
					
					// Random.Range(0, 10) gives 0 to 9, so values 0 to 7 (8 in 10) replay
					// "landing" with the spray sound, and 8 or 9 replay standby.
					int randomValue = Random.Range( 0, 10 );

					if ( randomValue <= 7 )
					{
						animationTarget.CrossFade( "landing" );
						
						this.PlaySound_LandingSprey();
					}
					else
					{
						animationTarget.CrossFade( "landing_standby" );
					}
				}
			}
		}
		
		// Fish with no type still run the landing animation above but get no state logic.
		if ( fishType == eFishType.eNone ) 
			return;
			
		currentState.Update();
	}
    
	public void PlaySound_LandingSprey()
	{
		// Reads the spec of the current fighting fish, whichever fish is calling. A nonzero sound
		// type enables the spray sound.
		Fish targetFish = FishManager.GetInstance().GetFightingFishSpec();
		if ( targetFish.m_fishTypeMaster.nSoundType != 0 )
			SoundManager.GetInstance().Play( "fish_spray", false, false, false );		
	}
		
	void LateUpdate()
	{
		if ( isNeedToAdjustToMouthPosition == true )
		{
			// Translating by pivot minus mouth moves the object so that the mouth lands where the
			// pivot was. For example, with the pivot at (0,0,0) and the mouth at (0,0,0.3), the
			// fish shifts by (0,0,-0.3).
			Vector3 offset 			= ( mouth != null ) ? this.transform.position - mouth.transform.position : Vector3.zero;
			
			this.transform.Translate( offset, Space.World );
			
			isNeedToAdjustToMouthPosition = false;
		}	
	}
	
	public void SetActive( bool isActive )
	{
		if ( isActive == false )
		{
			this.gameObject.SetActiveRecursively( false );
			return;
		}
		
		this.gameObject.SetActiveRecursively( true );
		
		// Activation picks the starting state. A fighting fish enters biting when the fight system
		// is nibbling and swimming otherwise, while any other typed fish swims and an untyped fish
		// gets no state.
		if ( fishType == eFishType.eFightingFish )
		{
			if ( FightingSystemManager.GetInstance().GetFightingState() == eFightingState.Nibbling )
			{
				ChangeState( eFishAIState.eBiting );
			}
			else if ( fishType != eFishType.eNone )
			{
				ChangeState( eFishAIState.eSwimming );
			}
		}
		else
		{
			if ( fishType != eFishType.eNone )
			{
				ChangeState( eFishAIState.eSwimming );
			}
		}
	}
	
	// 상태 변경
	public void ChangeState( eFishAIState state )
	{
		// A new state object is created on every change, including a change to the same state, so
		// nothing carries over from the previous instance.
		if ( currentState != null )
			currentState.exit();

		currStateString = state.ToString();
		
		switch( state )
		{
		case eFishAIState.eSwimming:
		{
			SwimmingState swimState = new SwimmingState();
			swimState.enter( this );
			
			currentState = swimState;
			currentStateEnum = eFishAIState.eSwimming;
			break;
		}
		case eFishAIState.eBiting:
		{
			BiteState biteState = new BiteState();
			biteState.enter( this );
			
			currentState = biteState;
			currentStateEnum = eFishAIState.eBiting;
			break;
		}
		// 도망
		case eFishAIState.eRunaway:
		{
			RunawayState runawayState = new RunawayState();
			runawayState.enter( this );
			
			currentState = runawayState;
			currentStateEnum = eFishAIState.eRunaway;
			break;
		}
		// 파이팅
		case eFishAIState.eFighting:
		{
			// Entering a fight clears isStop so that Move and Jump, which return early while it is
			// set, drive the fish again.
			if ( isStop == true )
				isStop = false;
			
			FightState fightState = new FightState();
			fightState.enter( this );
			
			currentState = fightState;
			currentStateEnum = eFishAIState.eFighting;
			break;
		}
		}	
	
		return;
	}
	
	public void Reeling( float dist )
	{
		// Only a fighting fish responds. The offset is horizontal, along the player-to-fish
		// direction. For example, with the fish at (3,0,4) from the player and dist -1, the offset
		// is (-0.6,0,-0.8), toward the player. Each call overwrites the previous offset rather
		// than adding to it.
		if ( currentStateEnum != eFishAIState.eFighting )
			return;
			
		Transform player = GameManager.GetInstance().player.GetPlayerModelTransform();
		Vector3 dir = transform.position - player.position;
		
		dir.y = 0.0f;
		dir.Normalize();
		
		reelingAmount = dir * dist;
	}
		
	// 훅킹 성공만 했을
	public bool Hooking()
	{
		if ( currentState == null )
			return false;
			
		// Returns true even when the debug flag keeps the fish out of the fighting state.
		if ( Global.DebugDoNotFishAIFighting == false )
		{	
			ChangeState( eFishAIState.eFighting );
		}
		
		return true;
	}
	
	public bool Pump_Left()
	{
		if ( currentState == null )
			return false;
			
		if ( currentStateEnum != eFishAIState.eFighting )
			return false;
			
		// The cast is valid because of the eFighting check above, which holds only when
		// currentState is a FightState.
		FightState fishFightState = (FightState)currentState;
		
		return fishFightState.Pump_Left();
	}
	
	public bool Pump_Right()
	{
		if ( currentState == null )
			return false;
			
		if ( currentStateEnum != eFishAIState.eFighting )
			return false;
			
		FishAIState fightState = currentState;
		
		return ((FightState)fightState).Pump_Right();
	}
	
	public bool Pump_Center()
	{
		if ( currentState == null )
			return false;
			
		if ( currentStateEnum != eFishAIState.eFighting )
			return false;
			
		FightState fishFightState = (FightState)currentState;
		return fishFightState.Pump_Center();
	}
	
	public void Runaway()
	{
		ChangeState( eFishAIState.eRunaway );
	}
	
	public bool Stun( float stunTime )
	{
		if ( currentState == null )
			return false;
			
		if ( currentStateEnum != eFishAIState.eFighting )
			return false;
		
		FightState fishFightState = (FightState)currentState;
		fishFightState.Stun( stunTime );
		
		return true;
	}
	
	public void Release()
	{
		ChangeState( eFishAIState.eSwimming );
	}
	
	public void SetMoveType(eMoveType type )
	{
		moveType = type;
		// Outside the swimming state only the stored type changes; while swimming, a new move is
		// chosen immediately.
		SwimmingState swimState = currentState as SwimmingState;
		if ( swimState != null )
			swimState.MoveNext();
	}
	
	public eMoveType GetMoveType()
	{
		return moveType;
	}
	
	public void SetSpeed(float s)
	{
		moveSpeed = s;
	}
	public float GetSpeed()
	{
		return moveSpeed;
	}

	public void SetRotateSpeed(float s)
	{
		rotateSpeed = s;
	}
	
	public float GetRotateSpeed()
	{
		return rotateSpeed;
	}
	
	public eFishAIState GetCurrentState()
	{
		return currentStateEnum;
	}
	
	// Vector3. startPos, targetPos
    public bool Move(float stateSpeedMove, float stateSpeedRotate, bool isStun = false, bool isSmooth = false)
	{
		// While stopped this reports true, meaning not arrived, so callers keep waiting rather
		// than advancing.
		if ( isStop == true )
		{
			return true;
		}

		Vector3 newVector = new Vector3( 0.0f, 0.0f, 0.0f );
		float fightingDistance = 0.0f;
		
		if ( fishType == eFishType.eFightingFish )
		{
			fightingDistance = FightingSystemManager.GetInstance().GetCurrectFightingDistance();
		}
		
		// 45도 이상 사이를 넘어가지 않았다면...		
		float dot = Vector3.Dot( gameObject.transform.forward, targetForward );
		if ( dot < 1.0f && dot != 0.0f ) // dot == 0 : Euler(0,0,0)
		{
			timeRotate += Time.deltaTime * ( 0.2f + stateSpeedRotate ) * rotateSpeed;
            Vector3 forward = Vector3.Slerp(startForward, targetForward, timeRotate);
            if (forward.sqrMagnitude == 0.0f)
            {
                Debug.LogWarning("FishAI.Move() forward is 0. startForward = " + startForward + " targetForward = " + targetForward + " timeRotate = " + timeRotate + " dot = " + dot);
            }
            else
                gameObject.transform.forward = forward.normalized;
			
			// 45도 이상 돌았다면..
			if ( dot < 0.9f )
			{
				if ( reelingAmount.magnitude != 0.0f )
				{
					gameObject.transform.position += reelingAmount;
					
					startPosition = gameObject.transform.position;
					
					targetPosition += reelingAmount;
					
					reelingAmount = new Vector3();
				}
				
				// 스탠바이는 고정. 단, 게임 진행중일 때만
				if ( fishType == eFishType.eFightingFish 
					&& GameManager.GetInstance().isGamePlayMode == true
					&& FightingSystemManager.GetInstance().GetFightingState() == eFightingState.Fighting)
				{
					newVector = gameObject.transform.position;
					newVector.z = fightingDistance;
					gameObject.transform.position = newVector;						
				}
				
				return true;
			}
		}
		
		if ( reelingAmount.magnitude != 0.0f )
		{
			startPosition += reelingAmount;
			
			targetPosition += reelingAmount;
			
			reelingAmount = new Vector3();
		}
		
		float distance = ( startPosition - targetPosition ).magnitude;
		float direction = 1.0f;

		// Smoothing near either end: within 1 unit, the speed factor becomes the remaining
		// distance plus 0.1. For example, 0.5 from the target gives 0.6. The target check runs
		// second, so it wins when both ends are close.
		if ( isSmooth == true )
		{
			float startDistance = ( gameObject.transform.position - startPosition ).magnitude;
			if ( startDistance <= 1.0f )
			{
				direction = startDistance + 0.1f;
			}		
			
			float targetDistance = ( gameObject.transform.position - targetPosition ).magnitude;
			if ( targetDistance <= 1.0f )
			{
				direction = targetDistance + 0.1f;
			}
		}
		
		// 스피드 조절중
		timeMove += Time.deltaTime * ( 1.0f / distance +stateSpeedMove ) * direction * moveSpeed;

		gameObject.transform.position =	Vector3.Lerp( startPosition, targetPosition, timeMove );
		
		// 스탠바이는 고정. 단, 게임 진행중일 때만
		if ( fishType == eFishType.eFightingFish 
			&& GameManager.GetInstance().isGamePlayMode == true
			&& FightingSystemManager.GetInstance().GetFightingState() == eFightingState.Fighting)
		{
			newVector = gameObject.transform.position;
			newVector.z = fightingDistance;
			gameObject.transform.position = newVector;						
		}
				
		// Returning false signals arrival to the state, which then chooses its next move.
		if ( timeMove > 1.0f )
			return false;
		
		return true;
	}
	
	public void JumpStart()
	{
		EffectManager.GetInstance().SetTrail( false );
		
		// Records the arc origin that Jump adds the trajectory to, and resets rotation so the arc
		// starts level. animationTarget must already be set.
		jumpStartPos = gameObject.transform.position;
		gameObject.transform.localEulerAngles = new Vector3( 0.0f, 0.0f, 0.0f );

		animationTarget.transform.localEulerAngles = new Vector3( 0.0f, 0.0f, 0.0f );
		
		ShowMesh( true );
		
		GameManager.GetInstance().CameraMoving( eCameraMovingEffect.eJump, false );
		EffectManager.GetInstance().PlayEffect( eEffectType.eFishJumpStart, jumpStartPos );
	}

	/// <summary>
	/// Returns true while airborne. Once the arc height drops below the start, it calls JumpEnd and
	/// returns false.
	/// </summary>
	public bool Jump( float t  
						, float m
						, float f
						, float angle
						, float dir )
	{
		if ( isStop == true )
			return false;
	
		Vector3 trajectoryPos = GetTrajectoryPos( t, m, f, angle, dir );

		// Reeling during a jump shifts the whole arc by moving its origin.
		jumpStartPos += reelingAmount;
		reelingAmount = new Vector3();
		
		Vector3 pos = jumpStartPos + trajectoryPos;
		pos.z = FightingSystemManager.GetInstance().GetCurrectFightingDistance();
		
		// Facing the next point before moving there aligns the fish with its direction of travel
		// along the arc.
		this.gameObject.transform.LookAt( pos );
		
		gameObject.transform.position = pos;		
		
		if ( trajectoryPos.y < 0.0f )
		{					
			JumpEnd();
			
			return false;
		}
			
		return true;
	}
	
	private void JumpEnd()
	{
		// Only a fighting fish is restored. It is put back at the start height and fight distance,
		// and its mesh is hidden again because the mesh is visible only during jumps.
		if ( currentStateEnum != eFishAIState.eFighting )
			return;
			
		EffectManager.GetInstance().SetTrail( true );
		
		Vector3 pos = gameObject.transform.position;
		pos.y = jumpStartPos.y;
		pos.z = FightingSystemManager.GetInstance().GetCurrectFightingDistance();

		gameObject.transform.position = pos;
		
		ShowMesh( false );
		EffectManager.GetInstance().PlayEffect( eEffectType.eFishJumpEnd, pos );
	}
	
	private Vector3 GetTrajectoryPos( float t
									, float fishMass
									, float fishAmount
									, float angle 
									, float dir )
	{
		Vector3 pos = new Vector3( 0.0f, 0.0f, 0.0f );
		
		float theta = angle * Mathf.Deg2Rad;		
		// Launch speed is fishAmount / fishMass. The position is the projectile formula: x =
		// v·cosθ·t·dir and y = v·sinθ·t − 4.9t². For example, with v = 10, angle 45 and t = 1, x =
		// 7.07·dir and y = 2.17, and y turns negative after about 1.44 s.
		float velocity = ( fishAmount / fishMass );
		float situation = velocity;
		
		pos.x = situation * Mathf.Cos (theta) * t * dir;
		pos.y = situation * Mathf.Sin(theta) * t - 9.8f * (t * t) * 0.5f;

		return pos;	
	}
	
	public void SetMoveTargetPosition( Vector3 target )
	{
		// Must run before Move. It restarts both interpolations from the current transform, and
		// the forwards are flattened to the horizontal plane so that turning is yaw only.
		timeMove = 0.0f;
		timeRotate = 0.0f;
		
		startForward 	= gameObject.transform.forward;
		startPosition 	= gameObject.transform.position;

		targetForward 	= ( target - startPosition ).normalized;
		targetPosition 	= target;

		startForward.y 	= 0.0f;
		targetForward.y = 0.0f;
		
		startForward.Normalize();
		targetForward.Normalize();
	}
	
	public void SetSizeGrade( int grade )
	{
		sizeGrade = grade;
		
		// Grade 0 scales to 0.2, grade 1 to 0.3, and any other value, negatives included, to 0.5.
		if ( grade == 0 )		gameObject.transform.localScale = new Vector3( 0.2f, 0.2f, 0.2f );
		else if ( grade == 1 )  gameObject.transform.localScale = new Vector3( 0.3f, 0.3f, 0.3f );
		else					gameObject.transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );
		
	}
	
	public void SetRandomSize()
	{
		float scale = (Random.Range( cMinSizeAddFish, cMaxSizeAddFish) * 0.1f);
	
		gameObject.transform.localScale = new Vector3( scale, scale, scale );
	}
	
	public void HideBone()
	{
		GameObject bone01 = UtilityFunction.GetChildObject( this.gameObject, "Bone01" );
	    if ( bone01 != null )
	    {
	        bone01.SetActiveRecursively( false );
	    }
	}
	
	/// <summary>
	/// Binds the Animation component lazily when it is missing. A clip name not present on the
	/// component is ignored.
	/// </summary>
	public void SetAnimationSpeed( string aniName, float speed )
	{
		if ( animationTarget == null )
		{
			SetAnimation();
		
			if ( animationTarget == null )
			{	
				Debug.LogError( "FishAI.AnimationPlay() animationTarget is null. object = " + this.gameObject.name );
				return;
			}
		}
		
		if ( animationTarget[ aniName ] != null )
		{
			animationTarget[ aniName ].speed = speed;
		}
	}
	
	// 해당 애니메이션 실행
    public void AnimationPlay(string name)
    {
		if ( animationTarget == null )
		{
			SetAnimation();
		
			if ( animationTarget == null )
			{	
				Debug.LogError( "FishAI.AnimationPlay() animationTarget is null. object = " + this.gameObject.name );
				return;
			}
		}
		
		if ( animationTarget[ name ] != null )
		{
			animationTarget.Play( name );
		}
    }
	
	public void AnimationStop()
	{
		if ( animationTarget == null )
			return;
			
		animationTarget.Stop();
	}
    
	public void SetAnimation()
	{
		if ( animationTarget == null )
		{
			animationTarget = this.gameObject.GetComponent<Animation>();
		}

		if ( animationTarget != null )
		{
			// ClampForever on the landing clips keeps normalizedTime growing past 1, which Update
			// uses to detect that a clip has finished.
			if ( animationTarget[ "idle" ] ) 
				animationTarget[ "idle" ].wrapMode = WrapMode.Loop;
				
			if ( animationTarget[ "landing" ] )
				animationTarget[ "landing" ].wrapMode = WrapMode.ClampForever;
				
			if ( animationTarget[ "landing_standby" ] ) 
				animationTarget[ "landing_standby" ].wrapMode = WrapMode.ClampForever;
				
		}
	}
	
	public float GetHeight()
	{
		BoxCollider collider = null;
		// Uses only the first BoxCollider found, scaled by this object's own y scale. With no
		// collider, the previously stored height is returned unchanged.
		Component[] om = this.gameObject.GetComponentsInChildren( typeof(BoxCollider) );

	    for ( int i=0; i < om.Length; i++ )
	    {
	        collider = (BoxCollider)om[ i ];
	        height = collider.size.y * transform.localScale.y;
			
			break;
	    }
		
		return height;
	}
	
	public void ShowMesh( bool show )
	{
		Component[] om;
	
		bool isUsedSkinnedMesh = false;
		
		// Fish 1 ~ 5 : Skinned Mesh Renderer
		om = this.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>( true );
		
		for ( int i=0; i < om.Length; i++ )
	    {
			SkinnedMeshRenderer skinnedMesh = (SkinnedMeshRenderer)om[ i ];
			skinnedMesh.enabled = show;
			isUsedSkinnedMesh = true;
	    }

		if ( isUsedSkinnedMesh == false )
		{
			// Fish 6 : Mesh Renderer
			om = this.gameObject.GetComponentsInChildren<MeshRenderer>( true );
	
			for ( int i=0; i < om.Length; i++ )
		    {
				MeshRenderer mesh = (MeshRenderer)om[ i ];
				mesh.enabled = show;
		    }	
		}
	}

	public eMoveDirection GetMoveDirection()
	{
		if ( currentStateEnum == eFishAIState.eFighting )
		{
			FightState fightState = (FightState)currentState;
			return fightState.currentDirection;
		}

		// Outside a fight, this reports eLeft by default.
		return eMoveDirection.eLeft;
	}

	/// <summary>
	/// Called by name through iTween's oncomplete from RunawayState, so the fish swims again after
	/// fleeing.
	/// </summary>
	private void OnCompleteFishMove()
	{
		ChangeState( eFishAIState.eSwimming );
	}
	
	public void ApplyDiffPivotMouth()
	{
		isNeedToAdjustToMouthPosition = true;
	}
	
	public void SetMaterialColor( Color color )
	{
		SkinnedMeshRenderer skinMeshRenderer = this.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
		if ( skinMeshRenderer != null )
		{
			// Reading .material gives this renderer its own material instance, so only this fish
			// is recoloured, and only its first renderer found.
			skinMeshRenderer.material.color = color;
		}
		else
		{
			MeshRenderer meshRenderer = this.gameObject.GetComponentInChildren<MeshRenderer>();		
			if ( meshRenderer != null )
			{
				meshRenderer.material.color = color;
			}
		}
	}
	
	public GameObject GetMouthObject()
	{
		if ( mouth != null )
			return mouth;
	
		// Unlike Awake, this retry does not fall back to a child named "mouse".
		mouth = UtilityFunction.GetChildObject( this.gameObject, "mouth" );
		if ( mouth == null )
			return null;
			
		return mouth;	
	}
};

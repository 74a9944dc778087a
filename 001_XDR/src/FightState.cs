/*
 * Moves a hooked fish during a fight as a per-frame behaviour machine. enter caches the player's
 * position and axes and picks move and turn speeds from the fish's size grade. Update then sends
 * the fish to random side targets, sometimes starts a jump, runs faster pump moves, or holds it
 * during a stun. The pump methods and Stun switch behaviour from outside and refuse while a jump
 * runs. New targets come from makeTargetPosition, which steers the fish back into a cone in front
 * of the player and clamps x to the fishery limits.
 */
using UnityEngine;
public class FightState:FishAIState
{
	private FishAI fishObject;
	private Player player;
	private GameObject fishingFloat;
	
	private eFightBehavior currentBehavior;
	
	/// <summary>
	/// Copied once in enter, so targets stay relative to where the player stood when the fight
	/// began.
	/// </summary>
	private Vector3 playerPosition =new Vector3();
	private Vector3 playerForward =new Vector3();
	private Vector3 playerRight =new Vector3();
	public int fightPercentMoveHorizon = 80;
	public int fightMoveDistMin = 20;
	public int fightMoveDistMax = 50;
	
	public eMoveDirection currentDirection = eMoveDirection.eNone;
	
	private float speedMove;
	private float speedRotate;
	
	//----------jump
	private float m=1;		// 포물선 계수 무게
	private float f=3;		// 힘
	private float angle = 80;		// 각도
	private float dir = 1;	//이동 방향 -1 , 1
	private float t;		//포물선 계수 시간	

	//---------jump 무게와 힘 계산 최솟값 
	public float forceUnder50=4;  // 50
	public float forceUnder100=4;	// 100
	public float forceUnder150=4;	// 150
	public float forceUnder200=4;	// 200
	public float forceOver200=4;	// 크기가 200 이상
	
	private float stunTime = 0f;
	public FightState()
	{
	
	}
	//--------------------------------------------------------------------------------
	public override void enter(FishAI fish)
	{
		GameManager.GetInstance().Init();
		fishObject =fish;
		
		player = GameManager.GetInstance().GetPlayer();
		
		Transform playerTransform= player.GetPlayerModelTransform();
		playerPosition =playerTransform.position;
		playerForward =playerTransform.forward;
		playerRight =playerTransform.right;
		
		fishingFloat =GameManager.GetInstance().GetFishingFloat();
		
		// An enum's GetHashCode is its underlying value, so this compares sizeGrade with eSmall's
		// number; any grade that is neither small nor mid gets the big speeds.
		if(fishObject.sizeGrade == eFishSizeGrade.eSmall.GetHashCode())
		{
			speedMove = 2;
			speedRotate = 1.5f;
		}
		else if(fishObject.sizeGrade == eFishSizeGrade.eMid.GetHashCode())
		{
			speedMove =2.5f;
			speedRotate = 2;
		}
		else//big
		{
			speedMove=3;
			speedRotate =2.5f;
		}

		fishObject.isStop =true;
		Vector3 pos =fishObject.transform.localPosition;
		pos.x =-6;
		fishObject.transform.localPosition=pos;		
	}

	//--------------------------------------------------------------------------------
	public override void exit()
	{
	}

	//--------------------------------------------------------------------------------
	public override void Update()
	{
		if(currentBehavior==eFightBehavior.eFightMove)
		{
			if(!fishObject.Move(speedMove,speedRotate))
			{
				if(fishObject.isJumpEnable)
				{
					// Random.Range(0,5) yields 0 to 4, so about one in five finished moves starts
					// a jump when jumping is enabled.
					int num = Random.Range(0,5);
					if(num == 0)
					{
						// 점프
						CalcTrajectoryFactor();
						t=0;		// 포물선 계수 시간은 항상 처음 시작할때는 0. 
						fishObject.JumpStart();
						currentBehavior = eFightBehavior.eJump;
					}
					else
					{
						makeTargetPosition(eMoveDirection.eRamdom);
					}
				}
				else
				{
					makeTargetPosition(eMoveDirection.eRamdom);
				}
			}
		}
		else if(currentBehavior==eFightBehavior.ePumping)
		{
			// Pumping is faster than a fight move; a small fish, for example, uses 7 and 5.5
			// instead of 2 and 1.5. When the pump ends, random fight moves resume.
			if(!fishObject.Move(speedMove+5,speedRotate+4))
			{
				currentBehavior=eFightBehavior.eFightMove;
				
				makeTargetPosition(eMoveDirection.eRamdom);
			}
		}
		else if(currentBehavior==eFightBehavior.eStun)
		{
			// Move is still called each frame with zero speeds; the countdown uses Time.deltaTime,
			// so a stun of 1.5 lasts about 1.5 seconds at any frame rate.
			fishObject.Move(0f,0f,true,false);
			
			if(stunTime <= 0f)
			{
				currentBehavior = eFightBehavior.eFightMove;
				makeTargetPosition(eMoveDirection.eRamdom);
				
			}
			else
			{
				stunTime -= Time.deltaTime;
			}
			
		}
		else if(currentBehavior==eFightBehavior.eJump)
		{
			if( !fishObject.Jump(t, m, f, angle, dir))
			{
				makeTargetPosition(eMoveDirection.eRamdom);
				currentBehavior=eFightBehavior.eFightMove;
			}

			t += Time.deltaTime;
		}
	}

	//--------------------------------------------------------------------------------
	public override void OnGUI()
	{
		if(!Global.DebugFishAI)
			return;
					
		GUI.Label( new Rect(300,5,200,25),"FightState");
		
		if( GUI.Button( new Rect( 300, 25, 100, 20 ), "Runaway") )
		{
			Runaway();
		}		
	}
	

	/// <summary>
	/// Pump targets lie one unit from the fish along the cached player axes: left and right along
	/// playerRight, and center along -playerForward.
	/// </summary>
	public bool Pump_Left()
	{
		if(currentBehavior==eFightBehavior.eJump)
			return false;
		
		Vector3 nextPosition =new Vector3();
		
		nextPosition = fishObject.transform.position + playerRight * -1f;
		
		fishObject.SetMoveTargetPosition(nextPosition);
		currentBehavior=eFightBehavior.ePumping;
				
		return true;
	}
	
	public bool Pump_Right()
	{
		if(currentBehavior==eFightBehavior.eJump)
			return false;
		
		Vector3 nextPosition =new Vector3();
		
		nextPosition = fishObject.transform.position + playerRight * 1f;
		
		fishObject.SetMoveTargetPosition(nextPosition);
		
		currentBehavior=eFightBehavior.ePumping;
		return true;
	}
	
	public bool Pump_Center()
	{
		if(currentBehavior==eFightBehavior.eJump)
			return false;
		
		Vector3 nextPosition =new Vector3();
		
		nextPosition = fishObject.transform.position + playerForward * -1f;
		
		fishObject.SetMoveTargetPosition(nextPosition);
		
		currentBehavior=eFightBehavior.ePumping;
		
		return true;
	}
	
	/// <summary>
	/// Stores the duration that Update counts down; a stun requested mid-jump is dropped and
	/// returns false.
	/// </summary>
	public bool Stun(float stunTime)
	{
		
		if(currentBehavior==eFightBehavior.eJump)
			return false;
		
		this.stunTime = stunTime;
		currentBehavior = eFightBehavior.eStun;
		
		return true;
	
	}
	
	//--------------------------------------------------------------------------------
	
	private void makeTargetPosition(eMoveDirection nextDir)
	{
		
		Vector3 targetPosition =new Vector3();
		
		eMoveDirection direction;
		
		if(nextDir == eMoveDirection.eRamdom)
		{
			direction = GetRandomDirection();
		}
		else
		{
			direction = nextDir;
		}
		
		float fishToPlayerLength = GetMovingDistance();
		targetPosition =makePosition(direction,fishToPlayerLength);
		
		
		// This is the vector from player to fish; a dot with playerForward of 0.85 or more means
		// the fish is within about 32 degrees of straight ahead.
		Vector3 toPlayerDir =fishObject.transform.position - playerPosition;
		toPlayerDir.Normalize();
		float dot =Vector3.Dot(toPlayerDir,playerForward);
		
		if(dot < 0.85f)//각도 30도
		{
			float direction2 =Vector3.Dot(toPlayerDir,playerRight);
			// A negative dot puts the fish on the player's left, so it is sent right, and the
			// reverse. This overrides the random pick, which currentDirection still records.
			if(direction2 < 0)
			{
				targetPosition =makePosition(eMoveDirection.eRight,fishToPlayerLength);
			}
			else
			{
				targetPosition =makePosition(eMoveDirection.eLeft,fishToPlayerLength);
			}
			
		}
		//---clamp
		
		if(targetPosition.x < FisheryManager.GetInstance().limitMinX)
		{
			targetPosition.x = FisheryManager.GetInstance().limitMinX;	
		}
		else if(targetPosition.x > FisheryManager.GetInstance().limitMaxX)
		{
			targetPosition.x = FisheryManager.GetInstance().limitMaxX;
		}
		
		currentBehavior=eFightBehavior.eFightMove;
		
		currentDirection =direction;
		fishObject.SetMoveTargetPosition(targetPosition);
	}

	private Vector3 makePosition(eMoveDirection direction,float dist)
	{
		Vector3 retPosition =new Vector3();
		if(direction == eMoveDirection.eLeft)
		{		
			retPosition =fishObject.transform.position+playerRight * -dist;
			
			fishObject.moveDirection = eFishMoveDirection.eLeft;
		}
		else if(direction == eMoveDirection.eRight)
		{
			retPosition =fishObject.transform.position+playerRight * dist;
			
			fishObject.moveDirection = eFishMoveDirection.eRight;
		}
		else if(direction == eMoveDirection.eFaraway)
		{
			// eFaraway ignores dist, moves 2 units along playerForward and leaves moveDirection
			// unchanged.
			retPosition =fishObject.transform.position+playerForward * 2f;
		}
		else
		{
			retPosition =fishObject.transform.position+playerRight * dist;
			fishObject.moveDirection = eFishMoveDirection.eRight;
		}
		
		return retPosition;
	}
	
	private eMoveDirection GetRandomDirection()
	{
		eMoveDirection direction=eMoveDirection.eLeft;
		int num =Random.Range(0,2);
		if(num == 0)
		{
			direction = eMoveDirection.eLeft;
		}
		else
		{
			direction = eMoveDirection.eRight;
		}
		
		return direction;
	}
	
	private float GetMovingDistance()
	{		
		// The integer Random.Range excludes the maximum, so the defaults give 20 to 49 tenths, a
		// distance of 2.0 to 4.9 units.
		return Random.Range(fightMoveDistMin,fightMoveDistMax) * 0.1f;				
	}
	
	private bool isStun()
	{
		int num =Random.Range(0,11);
		
		if(num < 2)
		{
			return true;
		}
		
		return false;
	}
	private void Runaway()
	{
		fishObject.ChangeState(eFishAIState.eRunaway);
	}
	
	void CalcTrajectoryFactor()
	{
		Fish fish = GameManager.GetInstance().GetFightingFish();
		
		// Without a fighting fish the previous jump values are kept and the jump still starts with
		// them.
		if(null == fish)
		{
			Debug.LogError("FightState.CalcTrajectoryFactor() fish is null");
			return;
		}
		//방향 결정
		int dirRand = Random.Range(0,2);
		if(dirRand == 0)
			dir = -1;
		else
			dir = 1;
		
		m = 1;		// 무게는 항상 1
		angle = 60;	// 각도는 항상 60
		
		//낙하 속도에 따른 포물선 계수 항 변화
		float RandValue = Random.Range(0,10);
		// Random.Range(0,10) takes integers and returns 0 to 9, so after scaling the bonus is 0.0
		// to 0.9 in steps of 0.1.
		RandValue *= 0.1f;		// 0 ~ 1 사이의 값으로 변화
		
		float size = 0;
		if(fish.m_big)		//크기(definition값이 big)이면 다음 값을 포물선 계수에 추가
		{
			size = 0.5f;
		}		
		
		// 포물선 계수 설정
		int angleMin = 35;
		int angleMax =80;
		// Sizes under 50 use 0.1 per unit and larger ones use 0.05. For example, size 40 with a
		// 0.3 draw gives f = 4.3, and a big fish of size 120 with a 0.9 draw gives 6 + 0.9 + 0.5 =
		// 7.4. The angle is always drawn from 35 to 79.
		if(fish.m_size < 50)			// 50 
		{
			f = 0.1f * fish.m_size + RandValue + size;			// 포물선 계수 설정
			angle = Random.Range(angleMin,angleMax);			
		}
		else if(fish.m_size < 100)		// 100
		{
			f =0.05f * fish.m_size + RandValue + size;			// 포물선 계수 설정
			angle = Random.Range(angleMin,angleMax);			
		}
		else if(fish.m_size < 150)		// 150
		{
			f = 0.05f * fish.m_size + RandValue + size;			// 포물선 계수 설정
			angle = Random.Range(angleMin,angleMax);			
		}
		else if(fish.m_size < 200)		// 200
		{
			f = 0.05f * fish.m_size + RandValue + size;			// 포물선 계수 설정
			angle = Random.Range(angleMin,angleMax);			
		}
		else		// 200이상 , 우선 200일때 것을 따라간다
		{
			f = 0.05f * fish.m_size + RandValue + size;			// 포물선 계수 설정
			angle = Random.Range(angleMin,angleMax);			
		}
	}
}

/*
 * Idle swimming: enter starts a move, and Update runs the current behaviour (move, rotate or stop)
 * until it ends, then calls MoveNext to pick the next one at random. Moves come from a random
 * point near the float or in the aquarium, or from a side-to-side target relative to the player.
 * The player reference is fetched only outside the aquarium, and the code paths that read it are
 * reached only there.
 */
using UnityEngine;


public class SwimmingState : FishAIState
{
	FishAI fishObject;
		
	public override void enter( FishAI fish )
	{	
		fishObject = fish;
		
		// The player is cached only outside the aquarium, and makeDirection and the horizontal
		// branch of makeTargetPosition use it only in that case.
		if ( FishManager.GetInstance() != null 
			&& FishManager.GetInstance().isAquarium == false )
		{
			GameManager.GetInstance().Init();
			player = GameManager.GetInstance().player;
		}	

		currentState = eSwimBehavior.eMove;

		fish.AnimationPlay( "idle" );
		
		// Fighting fish always wander randomly, aquarium fish use their configured move type, and
		// other fish types get no new target here.
		if ( fishObject.fishType == eFishType.eFightingFish )
		{
			makeTargetPosition( eMoveType.eRandom );
		}
		else if ( fishObject.fishType == eFishType.eAquaFish )
		{
			// 지정된 모드로 움직이겠금...
			makeTargetPosition( fishObject.GetMoveType() );
		}
	}
	
	public override void exit()
	{
		
	}
	
	public override void OnGUI()
	{
		if ( Global.DebugFishAI == false )
			return;
		
		GUI.Label( new Rect( 300, 5, 200, 25 ), "SwimmingState" );
		
		// 입질 테스트
		if ( GUI.Button( new Rect( 300f, 25f, 100f, 20f ), "Bite" ) )
		{
			fishObject.ChangeState( eFishAIState.eBiting );
		}
		else if ( GUI.Button( new Rect( 300f, 50f, 100f, 20f ), "Fight" ) )
		{
			fishObject.ChangeState( eFishAIState.eFighting );
		}
	}
		
	// 매 프레임당
	public override void Update()
	{
		if ( currentState == eSwimBehavior.eMove )
		{
			// Uses smoothing with no extra state speed, and Move's false return marks arrival.
			if ( fishObject.Move( 0.0f, 0.0f, false, true ) == false )
			{
				MoveNext();
			}
		}
		else if ( currentState == eSwimBehavior.eRotate )
		{
			if ( timeElapse < 5.0f )
			{
				// Turns at 20 degrees per second for 5 seconds, about 100 degrees of yaw in total.
				Vector3 rotation = new Vector3( 0, Time.deltaTime * 20.0f, 0 );
				fishObject.transform.Rotate( rotation );
				timeElapse += Time.deltaTime;
			}
			else
			{
				MoveNext();
			}
		}
		else if ( currentState == eSwimBehavior.eStop )
		{
			// The timer is checked before it is incremented, so the pause lasts just over 5
			// seconds.
			if ( timeElapse > 5.0f )
			{
				MoveNext();
			}
			
			timeElapse += Time.deltaTime;
		}
	}
	
		
	// 다음 움직임
	public void MoveNext()
	{
		// GetSwimState also resets timeElapse when it returns stop or rotate, and only the move
		// behaviour needs a new target.
		currentState = GetSwimState();
		
		if ( currentState == eSwimBehavior.eMove )
		{
			if ( fishObject.fishType == eFishType.eFightingFish )
			{
				makeTargetPosition( eMoveType.eRandom );
			}
			else if ( fishObject.GetMoveType() == eMoveType.eHorizontal )
			{
				if ( FishManager.GetInstance().isAquarium == false )
				{
					makeDirection();
				}
				else
				{
					makeTargetPosition( fishObject.GetMoveType() );
				}
			}
			else
			{
				makeTargetPosition( fishObject.GetMoveType() );
			}
		}
	}
	
	private void makeDirection()
	{
		Vector3 targetPos		= new Vector3();
		Vector3 direction 		= new Vector3();
		
		if ( fishObject.GetMoveType() == eMoveType.eHorizontal )
		{
			Vector3 fishDirection 			= fishObject.transform.position - player.GetPlayerModelTransform().position;
			float dot 						= Vector3.Dot( player.GetPlayerModelTransform().right, fishDirection.normalized );
			
			// A positive dot means the fish is on the player's right, so it heads left, and vice
			// versa, 5 units across. If the move type is not horizontal, direction stays zero and
			// the target is the current position.
			if ( dot >= 0.0f )
				direction = -player.GetPlayerModelTransform().right;
			else
				direction =  player.GetPlayerModelTransform().right;
		}

		targetPos		= fishObject.transform.position + direction * 5.0f;
		
		fishObject.SetMoveTargetPosition( targetPos );		
	}
	
	// 타겟 위치 만들기
	private void makeTargetPosition( eMoveType moveType )
	{
		// With no FishManager, the previous start and target remain in place.
		if ( FishManager.GetInstance() == null )
			return;

		Vector3 targetPos		= new Vector3();

		// A move type other than random or horizontal leaves targetPos at the world origin.
		if ( moveType == eMoveType.eRandom )
		{
			if ( FishManager.GetInstance().isAquarium == false )
			{
				targetPos = FishManager.GetInstance().GetRandomPositionNearFloat();
			}
			else
			{
				targetPos = FishManager.GetInstance().GetRandomPostionInAqua( fishObject );
			}
		}
		else if ( moveType == eMoveType.eHorizontal	)
		{
			if ( FishManager.GetInstance().isAquarium == false )
			{
				Vector3 fishDirection = fishObject.transform.position - player.GetPlayerModelTransform().position;
				float dot = Vector3.Dot( player.GetPlayerModelTransform().right, fishDirection.normalized );
				
				if ( dot >= 0.0f )
					targetPos = fishObject.transform.position + player.GetPlayerModelTransform().right * -10.0f;
				else
					targetPos = fishObject.transform.position + player.GetPlayerModelTransform().right * 10.0f;				
			}
			else
			{
				targetPos = FishManager.GetInstance().GetHorizontalPositionInAqua( fishObject );
			}
		}
		
		fishObject.SetMoveTargetPosition( targetPos );		
	}
	
	// 랜덤으로 현재 움직임
	public eSwimBehavior GetSwimState()
	{
		// Random.Range(0, 6) gives 0 to 5. Values 0 to 2 and 5 mean move (4 in 6), 3 means stop
		// and 4 means rotate (1 in 6 each).
		int stateValue = UnityEngine.Random.Range( 0, 6 );
		
		// move
		if ( stateValue <= 2 )
		{
			return eSwimBehavior.eMove;
		}
		else if ( stateValue == 3 )
		{
			timeElapse = 0.0f;
			return eSwimBehavior.eStop;
		}
		else if ( stateValue == 4 )
		{
			timeElapse = 0.0f;
			return eSwimBehavior.eRotate;
		}
		
		return eSwimBehavior.eMove;
	}
	
	private Player player			= null;
	/// <summary>
	/// Shared timer for the rotate and stop behaviours, reset whenever one of them is chosen.
	/// </summary>
	private float timeElapse		= 0.0f;
	
	private eSwimBehavior currentState	= eSwimBehavior.eNone;

};

/*
 * Makes a fish flee: entering the state faces the fish to one side and starts a 2-second iTween
 * move, whose completion callback switches the fish back to swimming.
 */
using UnityEngine;
using System.Collections;

public class RunawayState : FishAIState
{
	private FishAI fishObject;
	
	// 멀어지는 거리
	private float runawayDistance = 2.0f;
	
	public override void enter( FishAI fish )
	{
		fishObject = fish;
		
		
		float angle = 1.0f;
		
		//	좌우 방향 결정
		if ( fish.GetMoveType() == eMoveType.eHorizontal )
		{
			if ( fish.transform.localEulerAngles.y > 180.0f )
				angle = -1.0f;
		}
		else
		{
			int dir = UnityEngine.Random.Range( 0, 2 );
			if ( dir == 0 )
				angle = -1.0f;
		}
	
		Vector3 newVector = fishObject.gameObject.transform.position;
		newVector.x += runawayDistance * angle;
		
		fishObject.transform.LookAt( newVector );
		
		Hashtable args = new Hashtable();
		args[ "z" ] = runawayDistance;
		args[ "easetype" ] = "easeOutExpo";
		args[ "time" ] = 2.0f;
		// OnCompleteFishMove on the fish changes the state to swimming. Update stays empty because
		// iTween drives the motion.
		args[ "oncomplete" ] = "OnCompleteFishMove";
		args[ "oncompletetarget" ] = fishObject.gameObject;
		
		iTween.MoveBy( fishObject.gameObject, args );
		
	}
	
	public override void exit()
	{
		
	}
	
	public override void Update()
	{
		
	}
	
	public override void OnGUI()
	{
		if ( Global.DebugFishAI == false )
			return;
		
		GUI.Label( new Rect( 300, 5, 200, 25 ), "RunawayState" );
	}
}

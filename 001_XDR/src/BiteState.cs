/*
 * Drives a fish's bite, one step per Update call. enter aims the fish at the fishing float at the
 * fish's own depth. Update moves the fish there, then plays a random number of small iTween
 * punches spaced by a timer, telling GameManager about each one. It then settles in
 * eWaitAfterBite, the only step in which Hook switches the fish to fighting; elsewhere Hook
 * returns false.
 */
using UnityEngine;
public class BiteState:FishAIState
{
	private FishAI fishObject;
	
	private eBiteState currentState;
	
	private int currNumPunch;
	/// <summary>
	/// Starts equal to biteWaitTimeForNextPunch (3), so the first punch fires on the first punching
	/// frame instead of after a three second wait.
	/// </summary>
	private float timeElapsePunch =3;
	
	private int numPunch = 3;
	private float biteDistancePunch = 0.2f;
	private float biteMoveTimeToPunch = 2f;
	
	private int biteWaitTimeForNextPunch = 3;
	
	public BiteState()
	{
	
	}
	//--------------------------------------------------------------------------------
	public override void enter(FishAI fish)
	{
		fishObject =fish;
		
		Vector3 position =new Vector3();
		
		GameObject floatObject = GameManager.GetInstance().GetFishingFloat();
		if(floatObject!=null)
		{
			FishingFloat floatScript = (FishingFloat)floatObject.GetComponent("FishingFloat");
			
			position =floatScript.transform.position;
			// Keeps the fish's own height, so only the horizontal position moves to the float's.
			position.y =fish.transform.position.y;
			
			fishObject.SetMoveTargetPosition(position);
		}
		
	}

	//--------------------------------------------------------------------------------
	public override void exit()
	{
	}

	//--------------------------------------------------------------------------------
	public override void Update()
	{
		
		if(currentState==eBiteState.eMove)
		{
			// When Move returns false the approach ends and a punch count is drawn; the int
			// overload of Random.Range excludes the maximum constant.
			if(!fishObject.Move(0.2f,0.2f))
			{
				currentState=eBiteState.ePunch;
				numPunch =Random.Range(GameConst.m_biteMinPunch,GameConst.m_biteMaxPunch);
			}
		}
		else if(currentState == eBiteState.ePunch)
		{
			if(currNumPunch < numPunch)
			{
				if(timeElapsePunch >= biteWaitTimeForNextPunch)
				{
					Vector3 movement =new Vector3(0f,0f,biteDistancePunch);
					
					iTween.PunchPosition(fishObject.gameObject,movement,biteMoveTimeToPunch);
					
					timeElapsePunch=0;
					currNumPunch++;
					
					GameManager.GetInstance().FishBite_Punch();					
				}
					
				// This also runs on the frame of a punch, so the next three second wait is counted
				// from that frame.
				timeElapsePunch +=Time.deltaTime;
			}
			else
			{
				currentState = eBiteState.eBite;
			}
		}
		else if(currentState == eBiteState.eBite)
		{
			currentState=eBiteState.eWaitAfterBite;
		}
		else if(currentState==eBiteState.eWaitAfterBite)
		{
		
		}
	}
	
	//--------------------------------------------------------------------------------
	public bool Hook()
	{
		if(currentState==eBiteState.eWaitAfterBite)
		{
			fishObject.ChangeState(eFishAIState.eFighting);
			
			return true;
		}
		
		return false;
	}
	
	//--------------------------------------------------------------------------------
	public override void OnGUI()
	{
		
		if(!Global.DebugFishAI)
			return;
		
		GUI.Label( new Rect(300,5,200,25),"BiteState");
		
		if( GUI.Button( new Rect( 300, 25, 100, 20 ), "Hook") )
		{
			if(currentState==eBiteState.eBite)
			{
				fishObject.ChangeState(eFishAIState.eFighting);
			}
		}
	
	}
	

}

/*
 * Moves and turns this object with iTween from OnGUI buttons. All buttons write into one shared
 * Hashtable. The go and back buttons rotate and move along x over playTime. The four ease buttons
 * only change easetype, so they reuse whatever amount and time are left: Start's 1 unit over 1.5 s
 * before any press, then the values from the last go or back.
 */
using UnityEngine;
using System.Collections;

public class iTweenMoveTest : MonoBehaviour
{
	public float	playTime = 1.0f;
	
	private Hashtable args = new Hashtable();

	void Start ()
	{
		args["amount"] = new Vector3( 1f, 0f, 0f );
		args["time"] = 1.5f;
	}

	void Update ()
	{
	}

	void OnGUI ()
	{
		float x = 400;
		float y = 100;
 
		if( GUI.Button(new Rect(x,y,100,50), "go" ) )
		{
			// iTween's RotateBy treats amount as fractions of a full turn, so 0.1 here is 36
			// degrees.
			args["time"] = playTime;
			args["amount"] = new Vector3( 0.1f, 0f, 0f );
			args["easetype"] = "easeOutExpo";
			iTween.RotateBy( this.gameObject, args );

			args["amount"] = new Vector3( 1f, 0f, 0f );
			args["easetype"] = "easeOutQuad";
			iTween.MoveBy( this.gameObject, args );
		}
		else if( GUI.Button(new Rect(x,y + 50,100,50), "back" ) )
		{
			args["time"] = playTime;
			args["amount"] = new Vector3( -0.1f, 0f, 0f );
			args["easetype"] = "easeOutExpo";
			iTween.RotateBy( this.gameObject, args );

			args["amount"] = new Vector3( -1f, 0f, 0f );
			args["easetype"] = "easeOutQuad";
			iTween.MoveBy( this.gameObject, args );
		}
		else if( GUI.Button(new Rect(x,y + (50 * 2),100,50), "easeOutSine" ) )
		{
			args["easetype"] = "easeOutSine";
			iTween.MoveBy( this.gameObject, args );
		}
		else if( GUI.Button(new Rect(x,y + (50 * 3),100,50), "easeOutCirc" ) )
		{
			args["easetype"] = "easeOutCirc";
			iTween.MoveBy( this.gameObject, args );
		}
		else if( GUI.Button(new Rect(x,y + (50 * 4),100,50), "elastic" ) )
		{
			args["easetype"] = "elastic";
			iTween.MoveBy( this.gameObject, args );
		}
		else if( GUI.Button(new Rect(x,y + (50 * 5),100,50), "bounce" ) )
		{
			args["easetype"] = "bounce";
			iTween.MoveBy( this.gameObject, args );
		}
	}
}

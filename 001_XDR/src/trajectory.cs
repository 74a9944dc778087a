/*
 * Flies this object along a projectile arc when the go button is pressed. Each frame Update adds
 * the offset from GetPos for the elapsed time to the launch position, faces that point and moves
 * there. It stops once the arc falls below the start height.
 */
using UnityEngine;

public class trajectory : MonoBehaviour
{
	public GameObject	target;
	
	public float			m = 1.0f;
	public float			f = 3.0f;
	public float			angle = 45.0f;
	bool					isCalc = false;
	float					t;
	
	Vector3					prevPos = new Vector3( 0f, 0f, 0f );
	
	void Start ()
	{
	}

	void Update ()
	{
		if ( isCalc )
		{
			Vector3 pos = GetPos( t );
			t += Time.deltaTime;
			
			Vector3 move = prevPos + pos;
			gameObject.transform.LookAt( move );
			gameObject.transform.position = move;
			
			if ( pos.y < 0f )
			{
				isCalc = false;
			}
		}
	}
	
	void OnGUI()
	{
		if ( GUI.Button( new Rect( 0f, 0f, 100f, 50f ), "go" ) )
		{
			prevPos = gameObject.transform.position;
		
			t = 0f;
			isCalc = true;
		}
	}

	void Go()
	{
		float t = 0f;
		Vector3	pos = new Vector3( 0f, 0f, 0f );

		for( int n = 0 ; n < 100 ; n++ )
		{
			pos = GetPos( t );
			gameObject.transform.position = pos;
			t += 0.1f;
			
			if ( pos.y < 0f )
			{
				break;
			}
		}
	}
		
	Vector3 GetPos( float t )
	{
		Vector3	pos = new Vector3( 0f, 0f, 0f );
		float	rad = ( angle * ( Mathf.PI / 180 ) );
		// Example with f 3, m 1 and angle 45: v0 is 3, so x is about 2.12t and y about 2.12t minus
		// 4.9t squared, which turns negative after about 0.43 s.
		float	Fm = f / m;
		float 	v0 = Fm;
			
		// 初速度 * cos θ = 初速度の水平成分
		pos.x = ( v0 * Mathf.Cos( rad ) ) * t;
			
		// 初速度 * sin θ = 初速度の垂直成分					
		pos.y = ( v0 * Mathf.Sin( rad ) ) * t - 9.8f * ( t * t ) * 0.5f;		

		return pos;
	}
}

/*
 * Makes this object follow the player's model every frame. In fixed mode it copies the model's
 * position and forward direction. Otherwise it only eases its yaw toward the model's yaw with
 * SmoothDampAngle, keeping the x and z angles captured in Start. The target is fetched again from
 * GameManager on each Update.
 */
using UnityEngine;

public class FollowTransform : MonoBehaviour 
{
	public Transform	targetTransform;
	
	public bool isFixedMode = true;	// true: 항상 플레이어(고정된 위치) 바라봄 false: 느리게 추적
	public float smooth = 0.1f;		// 느리게 추적인 경우 - 작을수록 빠른 추적
		
	/// <summary>
	/// vel is the angular velocity that SmoothDampAngle carries between frames, and damp is the
	/// eased yaw.
	/// </summary>
	private float vel;
	private float damp;
	
	/// <summary>
	/// Captured once in Start and reapplied in tracking mode, so only the yaw ever changes.
	/// </summary>
	private float EulerX;	
	private float EulerZ;
	// Use this for initialization
	void Start () 
	{
		if(GameManager.GetInstance() != null && GameManager.GetInstance().GetPlayer() != null)
		{
			targetTransform = GameManager.GetInstance().GetPlayer().GetPlayerModelTransform();
		}

		EulerX = transform.eulerAngles.x;
		EulerZ = transform.eulerAngles.z;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Global.isUpdateDisable)
			return;
		
		if (GameManager.GetInstance().player == null)
			return;
		
		targetTransform = GameManager.GetInstance().GetPlayer().GetPlayerModelTransform();
		
		if (targetTransform == null)
			return;
	
		if (isFixedMode)
		{
			transform.position = targetTransform.position;
			transform.forward = targetTransform.GetComponent<Transform>().transform.forward;
		}
		else
		{
			// smooth is roughly the time, in seconds, to catch up to the target yaw.
			damp = Mathf.SmoothDampAngle(transform.eulerAngles.y, targetTransform.eulerAngles.y, ref vel, smooth);
			transform.eulerAngles = new Vector3(EulerX, damp, EulerZ);		
		}
	}
	
	/// <summary>
	/// Update reassigns targetTransform each frame, so clearing it here holds only until the next
	/// Update.
	/// </summary>
	public void Release()
	{
		targetTransform = null;
	}
}

/*
 * Eases this object's forward direction toward the target every frame, using Vector3.SmoothDamp
 * over about 0.1 seconds.
 */
using UnityEngine;

public class LookAtTransform : MonoBehaviour 
{
	public Transform target;
	
    /// <summary>
    /// Velocity state that SmoothDamp carries between frames.
    /// </summary>
    private Vector3 velVector = new Vector3(0,0,0);

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Global.isUpdateDisable)
			return;
		
		if (target == null)
			return;

       Vector3 src = transform.forward;
       Vector3 dest = (target.transform.position - this.transform.position).normalized;
       float smoothTime = 0.1f;
       Vector3 result = Vector3.SmoothDamp(src, dest, ref velVector, smoothTime);
       transform.forward = result;
	}


	public void Release()
	{
		target = null;
	}
}

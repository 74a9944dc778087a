using UnityEngine;

public class PackLandingListener : AnimationEffectListener
{
	// Use this for initialization
	void Start () 
	{
    }
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
    /// <summary>
    /// Only defers to the base no-op.
    /// </summary>
    public override void OnAnimationEvent(string eventName)
    {
		base.OnAnimationEvent (eventName);
    }
}

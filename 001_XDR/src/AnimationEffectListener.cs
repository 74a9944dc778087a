using UnityEngine;

public class AnimationEffectListener : MonoBehaviour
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
    /// No-op base. Subclasses override it and call base first.
    /// </summary>
    public virtual void OnAnimationEvent(string eventName)
    {
    }
}

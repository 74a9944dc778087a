/*
 * Forwards animation events raised on this object to the assigned AnimationEffectListener, and
 * does nothing when none is set.
 */
using UnityEngine;

public class AnimationEffectComponent : MonoBehaviour
{
	public AnimationEffectListener m_EventListener;

	private Animation m_animationTarget;

	void Start () 
	{
        m_animationTarget = gameObject.GetComponent<Animation>();
    }
	
	public void OnAnimationEvent(string eventName)
	{
		if(null != m_EventListener)
		{
			m_EventListener.OnAnimationEvent(eventName);
		}
	}
}

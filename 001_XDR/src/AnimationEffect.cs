/*
 * Wraps the Animation on this object. Play and Stop forward to it once Start has cached it.
 * Animation events go first to m_delegateAnimationEffect subscribers and are then handled here.
 */
using UnityEngine;

public class AnimationEffect : MonoBehaviour
{
	public AnimationEffectListener m_EventListener;


	private Animation m_animationTarget;
	public bool m_isHideAtFinished = true;
	
	void Start () 
	{
        m_animationTarget = gameObject.GetComponent<Animation>();
    }
	

	void Update () 
	{
	
	}
	
	public void Play()
	{
		if(null == m_animationTarget)
		{
			return;
		}
		
		m_animationTarget.Play();
		
	}
	
	public void Stop()
	{
		if(null == m_animationTarget)
		{
			return;
		}
		
		m_animationTarget.Stop();
	}
	
	public event AnimationEffectEvent m_delegateAnimationEffect;
	
	public void OnAnimationEvent(string eventName)
	{
		if(m_delegateAnimationEffect != null)
		{
			m_delegateAnimationEffect(this.name, eventName);
		}
		
		// "Finished" stops and hides the object when m_isHideAtFinished is set.
		// "Finished_DamageFish" is passed on to the listener instead.
		if(eventName == "Finished")
		{
			if(true == m_isHideAtFinished)
			{
				m_animationTarget.Stop();
				gameObject.SetActiveRecursively(false);
			}
		}
		else if(eventName == "Finished_DamageFish")
		{
			if(m_EventListener != null)
			{
				m_EventListener.OnAnimationEvent(eventName);
			}
		}
	}
}

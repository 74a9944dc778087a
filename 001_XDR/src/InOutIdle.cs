/*
 * Plays an entry clip followed by an idle loop, or an exit clip followed by deactivation. In and
 * Out only start the clips, and Update polls the Animation component. When the in clip finishes,
 * Update stops it and calls Idle. When the out clip finishes, it hides m_target, or this object if
 * m_target is null. The in clip is checked first.
 */
using UnityEngine;

public class InOutIdle : MonoBehaviour 
{
	public GameObject m_target = null;
	
	public string m_inAnimationName; // In
	public string m_outAnimationName; // Out
	public string m_idleAnimationName; // Idle
	
	void Start()
	{
	}
	
	void Update()
	{
		Animation ani = gameObject.GetComponent<Animation>();
		if (ani.IsPlaying( m_inAnimationName ))
		{
			// A normalizedTime of 1 marks the end of one pass through the clip.
			if ( ani[ m_inAnimationName ].normalizedTime >= 1.0f)
			{
				ani.Stop( m_inAnimationName );
				Idle();
			}
		}
		else if (ani.IsPlaying( m_outAnimationName ))
		{
			if ( ani[ m_outAnimationName ].normalizedTime >= 1.0f)
			{
				ani.Stop( m_outAnimationName );
				
				if (m_target != null)
					m_target.gameObject.SetActiveRecursively( false );
				else
					gameObject.SetActiveRecursively( false );
			}
		}		
	}
	
	public void In()
	{
		Animation ani = gameObject.GetComponent<Animation>();
		ani.Play( m_inAnimationName );
	}
	
	public void Out()
	{
		Animation ani = gameObject.GetComponent<Animation>();
		ani.Play( m_outAnimationName );
	}
	
	public void Idle()
	{
		// An empty idle name skips idle, so the object stays on the last frame of the in clip.
		if (m_idleAnimationName.Length > 0)
		{
			Animation ani = gameObject.GetComponent<Animation>();
			ani.Play( m_idleAnimationName );
		}
	}
}

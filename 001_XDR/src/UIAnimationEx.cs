/*
 * Holds a UIInputEx receiver and passes this game object to it when OnAnimation runs.
 */
using UnityEngine;

public class UIAnimationEx : MonoBehaviour
{
	protected UIInputEx m_recv;

	public UIInputEx p_recv{
		set{
			m_recv = value;
		}
		get{
			return m_recv;
		}
	}

	public void OnAnimation()
	{
		if( m_recv  != null )
		{
			m_recv.OnAnimationEx( gameObject ); 
		}
	}
}

/*
 * Button that also passes its game object to an optional UIInputEx after enabled, visible input.
 */
using UnityEngine;

public class UIButtonEx : UIButton 
{
	public UIInputEx scriptToInvokeEx;
	
	public override void OnInput( ref POINTER_INFO ptr )
	{
		if ( !deleted && m_controlIsEnabled 
		&& !IsHidden() ) 
		{
			base.OnInput(ref ptr);
			
			// Parses as (repeat and active) or the event equals whenToInvoke, since && binds
			// tighter than ||.
			if (repeat && m_ctrlState == CONTROL_STATE.ACTIVE || ptr.evt == whenToInvoke) 
			{
				if( scriptToInvokeEx != null )
				{
					scriptToInvokeEx.OnInputEx(gameObject);
				}
			}
		}
		else 
		{
			// A deleted, disabled or hidden button still gets base handling but sends no
			// notification.
			base.OnInput( ref ptr );
		}
	}
}

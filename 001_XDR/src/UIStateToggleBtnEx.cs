/*
 * Toggle button that also notifies an extra UIInputEx target and hides its attached texts, edged
 * texts and images together with itself.
 */
using UnityEngine;

public class UIStateToggleBtnEx : UIStateToggleBtn {

	public UIInputEx		scriptToInvokeEx;
	
	public SpriteText[] m_texts;
	public EdgedText[] m_edges;
	public SpriteRoot[] m_images;
	
	public void BlockInput(bool block)
	{
		m_controlIsEnabled = !block;
	}
	
	/// <summary>
	/// Disabled or hidden buttons get only the base handling; otherwise, after base processing, the
	/// extra target is told when the event matches whenToInvoke.
	/// </summary>
	public override void OnInput(ref POINTER_INFO ptr)
	{
		if( !m_controlIsEnabled || IsHidden() )
		{
			base.OnInput(ref ptr);
            return;
		}
	
		base.OnInput(ref ptr);

		if( ptr.evt == whenToInvoke)
		{
			if( scriptToInvokeEx != null ) 
			{
				scriptToInvokeEx.OnInputEx( gameObject );
			}
		}
	}

	public override void Hide( bool hide )
	{
		base.Hide( hide );

		foreach(SpriteText text in m_texts)
		{
			if(null != text)
				text.Hide(hide);
		}
		
		foreach(EdgedText edge in m_edges)
		{
			if(null != edge)
				edge.Hide(hide);
		}
		
		foreach(SpriteRoot image in m_images)
		{
			if(null != image)
				image.Hide(hide);
		}
	}
}

using UnityEngine;

/// <summary>
/// UIButtonEx with one label (m_text) that is hidden and shown along with the button.
/// </summary>
public class UIButtonTextEx : UIButtonEx
{
	public SpriteText m_text;
	
	public override void Hide(bool tf)
	{
		base.Hide(tf);
		
		if (null != m_text)
		{
			m_text.Hide(tf);
		}
	}
}

using UnityEngine;

/// <summary>
/// UIButtonExt with one label (m_buttonText), e.g. a price on a buy button.
/// </summary>
public class UIButtonTextExt : UIButtonExt
{
	public SpriteText m_buttonText;
}

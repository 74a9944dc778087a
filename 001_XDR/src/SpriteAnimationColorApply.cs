//===============================================================
//! @date      : 2012/09/25
//! @file      : SpriteAnimationColorApply.cs
//! @brief     : スプライトアニメーションで変更した色を適用する
//===============================================================
using UnityEngine;
/// <summary>
/// スプライトアニメーションで変更した色を適用する
/// </summary>
public class SpriteAnimationColorApply : MonoBehaviour
{
	SpriteRoot m_spriteRoot;
	Color m_oldColor = Color.white;

	void Start()
	{
		m_spriteRoot = GetComponent<SpriteRoot>();
		if( null != m_spriteRoot )
		{
			// Snapshot of the color, used to detect later changes.
			m_oldColor = m_spriteRoot.color;
		}
	}

	void Update()
	{
		if( null == m_spriteRoot )
		{
			return;
		}
		// SetColor runs only when the color differs from the last value applied, so it is called
		// once per change rather than every frame.
		if( m_oldColor != m_spriteRoot.color )
		{
			m_spriteRoot.SetColor( m_spriteRoot.color );
			m_oldColor = m_spriteRoot.color;
		}
	}
}

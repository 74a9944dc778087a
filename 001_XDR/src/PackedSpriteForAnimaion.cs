/*
 * Each frame, pushes the color to the sprite mesh when its alpha changed; changes to RGB alone are
 * not pushed.
 */
using UnityEngine;

public class PackedSpriteForAnimaion : PackedSprite {
	
	Color m_oldColor = Color.black;
	
	public override void Start ()
	{
		base.Start ();
		m_oldColor = color;
	}
	
	void Update()
	{
		if(color.a!=m_oldColor.a)
		{
			if(null!=m_spriteMesh)
				m_spriteMesh.UpdateColors(color);
			
			m_oldColor = color;
		}
	}
}

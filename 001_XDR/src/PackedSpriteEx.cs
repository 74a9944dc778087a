/*
 * Extends PackedSprite with a record of its size at Awake and a call that crops the sprite to a
 * pixel sub-rectangle of its current UVs.
 */
using UnityEngine;

public class PackedSpriteEx : PackedSprite {
	
	public int m_originalWidth = 0;
	public int m_originalHeight = 0;
	
	protected override void Awake ()
	{
		m_originalWidth = (int)width;
		m_originalHeight = (int)height;
		
		base.Awake ();
	}
	
	public override void Start ()
	{
		base.Start ();
	}
	/// <summary>
	/// x and y shift the current UV origin in pixels; w and h become both the UV size and the
	/// sprite size.
	/// </summary>
	public void SetSizeTex( int x, int y, int w, int h )
	{
		Rect uv = GetUVs ();
		Vector2 v20 = PixelSpaceToUVSpace ( x , y );
		Vector2 v2S = PixelSpaceToUVSpace ( w , h );
		SetUVs( new Rect(uv.x + v20.x, uv.y + v20.y, v2S.x, v2S.y) );
		
		SetSize ( (float)w, (float)h );
	}
	
	public void SetSizeOriginal( float width, float height )
	{
		SetSize ( width, height );
		
		m_originalHeight = (int)height;
		m_originalWidth = (int)width;
	}
}

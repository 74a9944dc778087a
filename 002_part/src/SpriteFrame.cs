using System;
using UnityEngine;

/**
 * Represents a frame for a sprite: uvs, uv offsets, scale factor for quad
 **/
[System.Serializable]
public struct SPRITE_FRAME
{
	public Rect uvs;
	public Vector2 scaleFactor;
	public Vector2 topLeftOffset;
	public Vector2 bottomRightOffset;

	/// <summary>
	/// The parameter is ignored; it exists because a struct cannot declare a parameterless
	/// constructor. The offsets span -1 to 1 on both axes.
	/// </summary>
	public SPRITE_FRAME(float dummy) {
		uvs = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		scaleFactor = new Vector2(0.5f, 0.5f);
		topLeftOffset = new Vector2(-1.0f, 1.0f);
		bottomRightOffset = new Vector2(1.0f, -1.0f);
	}

	/// <summary>
	/// Copies every field, so the result matches the source frame.
	/// </summary>
	public void Copy(CSpriteFrame f) {
		uvs = f.uvs;
		scaleFactor = f.scaleFactor;
		topLeftOffset = f.topLeftOffset;
		bottomRightOffset = f.bottomRightOffset;
	}
};
/**
 * State for a sprite
 **/
[Serializable]
public class SpriteState
{
	/** The name of the state */
	public string			name;
	
	/** Path to the image (mesh) */
	[HideInInspector]
	public string 			imgPath;
	
	/** Info for the frame(s) */
	[HideInInspector]
	public CSpriteFrame 	frameInfo;
	
	public SpriteState(string n, string p)
	{
		name = n;
		imgPath = p;
	}
}

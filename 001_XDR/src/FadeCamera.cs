/*
 * Tints this camera's rendered image through a material built from an inline shader, blending by
 * _color's alpha. ExecuteInEditMode makes it run in the editor as well. Start builds the material
 * and fades the alpha from 1 to 0 over 5 seconds, then sets the colour back to white and disables
 * the camera. On every frame OnRenderImage copies _color into the material and blits the source
 * image through it.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode()]
public class FadeCamera : MonoBehaviour
{
	const string	_shading =
		@"Shader " + "\"Custom/Unlit/FadeCamera with Material Color CG\" {\r\n    Properties { _MainTex (" + "\"\"" + @", 2D) = " + "\"white\"" + @" { } _Color (" + "\"\"" + @", Color) = (1, 1, 1, 1) }" + "\r\n\tSubShader {\r\n        Tags {" + "\"Queue\"=\"Transparent\" \"IgnoreProjector\"=\"True\" \"RenderType\"=\"Transparent\"" + @"}" + "\r\n        Pass { Cull Off ZWrite Off AlphaTest Off Lighting Off Blend SrcAlpha OneMinusSrcAlpha\r\n\t\t\tSetTexture [_MainTex] { constantColor [_Color] combine texture, constant } } \r\n\t} Fallback " + "\"Unlit/Transparent\"" + @"}";
	
	[HideInInspector]	public Material	_material;
	
						public Color	_color = Color.white;
	
	protected void Start()
	{
		_material				= new Material( _shading );
		// HideAndDontSave keeps the runtime material out of the hierarchy and stops it being saved
		// with the scene.
		_material.hideFlags		= HideFlags.HideAndDontSave;

		Animate( 5f, 1f, 0f, () => 
		{
			_color				= Color.white;
			camera.enabled		= false;
		} );
	}
	
	public void Animate(float duration, float from, float to, System.Action completed)
	{
		// A zero duration returns before the coroutine starts, which avoids dividing by zero in
		// the step. completed is never called in that case.
		if(duration == 0)
			return;
			
		StartCoroutine( _ForEachStep( duration, from, to, completed ) );
			
	}
	
	protected	IEnumerator _ForEachStep( float duration, float from, float to,  System.Action completed )
	{
		float started = Time.time;
		
		yield return null;
		
		float elapsed = 0;

		do
		{
			// Lerp clamps to [0,1], so the last step lands exactly on 'to' even when elapsed
			// overshoots. For example, from 1 to 0 over 5 s, 2.5 s gives 0.5.
			elapsed = Time.time - started;
			
			// calculates the alpha by lerping
			float alpha = Mathf.Lerp( from, to, elapsed / duration );
			
			_color.a = alpha;
			yield return null;
			
		} while( elapsed < duration );
		
		if( null != completed )
			completed(); // we call the coroutine completed function
	}	
	
	protected void OnRenderImage( RenderTexture src, RenderTexture dest )
	{
		_material.color	= _color;
		Graphics.Blit (src, dest, _material );
	}
}

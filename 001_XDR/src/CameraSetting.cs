/*
 * Fits a camera to a design resolution, 960x640 by default, and Start does this once for the
 * camera on this object. For an orthographic camera, orthographicSize is set so that the full
 * design height fits on screens as wide as the design or wider, and the full design width fits on
 * narrower ones. For a perspective camera, the viewport rect is scaled around the screen centre
 * instead. The parameterless CalcResolution does the same for _uiCamera and then scales
 * _3dCamera's viewport by the ratio between the UI camera's old size and its new size.
 */
using UnityEngine;

public class CameraSetting : MonoBehaviour {
	public Camera _uiCamera;
	public Camera _3dCamera;

	private float aspect;
	public float _optimalWidth = 960f;
	public float _optimalHeight = 640f;

	// Use this for initialization
    void Start()
    {
		Camera c = GetComponent<Camera>();
		
		if( c != null )
		{
        	CalcResolution(c);
		}
    }


	private void CalcResolution(Camera camera)
	{
		if(camera == null)
		{
			return;
		}

		float resizeScale = 1f;
		float aspect = _optimalWidth / _optimalHeight;
		if (true == camera.isOrthoGraphic)
		{
			if (camera.aspect >= aspect)
			{
				// The scale is the old view height over the design height. For example, an old
				// size of 320 gives 640/640 = 1.
				resizeScale = (camera.orthographicSize * 2f) / _optimalHeight;
				camera.orthographicSize = _optimalHeight * 0.5f;
			}
			else
			{
				// For example, a 1024x768 screen (aspect 1.33 < 1.5) gives height = 768*960/1024 =
				// 720, so orthographicSize becomes 360 and 960 units span the width.
				float height = Screen.height * _optimalWidth / Screen.width;
				resizeScale = (camera.orthographicSize * 2f) / height;
				camera.orthographicSize = height * 0.5f;
			}
		}
		else
		{
            float height = Screen.height * _optimalWidth / Screen.width;

			if (camera.aspect >= aspect)
			{
				camera.rect = new Rect(0.5f + (camera.rect.x - 0.5f) * resizeScale, camera.rect.y, camera.rect.width * resizeScale, camera.rect.height);
			}
			else
			{
				// For example, with height 720 the scale is 640/720 ≈ 0.889. A rect with y 0 and
				// height 1 becomes y ≈ 0.056 with height ≈ 0.889, which stays centred on 0.5.
				resizeScale = _optimalHeight * 0.5f * 2f / height;
				camera.rect = new Rect(camera.rect.x, 0.5f + (camera.rect.y - 0.5f) * resizeScale, camera.rect.width, camera.rect.height * resizeScale);
			}
		}
	}

	private void CalcResolution()
	{
		if(_uiCamera == null)
		{
			return;
		}

		float resizeScale = 1f;
		float aspect = _optimalWidth / _optimalHeight;
		if(_uiCamera.aspect >= aspect)
		{
			resizeScale = (_uiCamera.orthographicSize * 2f)/ _optimalHeight;
			_uiCamera.orthographicSize = _optimalHeight * 0.5f;

			if(_3dCamera != null)
			_3dCamera.rect = new Rect(0.5f + (_3dCamera.rect.x - 0.5f) * resizeScale, _3dCamera.rect.y, _3dCamera.rect.width * resizeScale, _3dCamera.rect.height);

		}else if(_uiCamera.aspect < aspect)
		{
			float height = Screen.height * _optimalWidth / Screen.width;

			resizeScale = (_uiCamera.orthographicSize * 2f)/height;			

			_uiCamera.orthographicSize = height * 0.5f;
			if(_3dCamera != null)
			_3dCamera.rect = new Rect(_3dCamera.rect.x, 0.5f + (_3dCamera.rect.y - 0.5f) * resizeScale, _3dCamera.rect.width, _3dCamera.rect.height * resizeScale);						
		}
        
	}

}

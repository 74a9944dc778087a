/*
 * Fits each listed camera's viewport to the 960 by 640 design ratio by shrinking it around the
 * screen centre. Wider screens get pillarboxed and taller ones letterboxed, and when the ratio
 * already matches exactly, the object removes itself.
 */
using UnityEngine;

public class ResolutionSetting : MonoBehaviour
{
    public Camera[] _cameras;

    public float _optimalWidth = 960.0f;
    public float _optimalHeight = 640.0f;
    public float _orthographicSize = 320.0f;

    void Start()
    {
        if ((float)Screen.width / Screen.height == _optimalWidth / _optimalHeight)
        {
            Destroy(this.gameObject);
            return;
        }

        CalcResolution();
    }

    void CalcResolution()
    {
        if (_cameras.Length == 0)
        {
            return;
        }

        float scaleHeight = 1.0f;
		float targetaspect = _optimalWidth / _optimalHeight;

        for (int i = 0; i < _cameras.Length; ++i)
        {
			if (_cameras[i].aspect >= targetaspect)
			{
				// E.g. 1136x640: scale = 640*1.5/1136 ≈ 0.845, so a full rect becomes x ≈ 0.077,
				// width ≈ 0.845.
				scaleHeight = ((float)Screen.height * targetaspect) / (float)Screen.width;

				_cameras[i].rect = new Rect(0.5f + (_cameras[i].rect.x - 0.5f) * scaleHeight, _cameras[i].rect.y, _cameras[i].rect.width * scaleHeight, _cameras[i].rect.height);
			}
			else if (_cameras[i].aspect < targetaspect)
			{
				// E.g. 1024x768: scale = (1024/1.5)/768 ≈ 0.889, so a full rect becomes y ≈ 0.056,
				// height ≈ 0.889.
				scaleHeight = ((float)Screen.width / targetaspect) / (float)Screen.height;

				_cameras[i].rect = new Rect(_cameras[i].rect.x, 0.5f + (_cameras[i].rect.y - 0.5f) * scaleHeight, _cameras[i].rect.width, _cameras[i].rect.height * scaleHeight);
			}
        }
    }
}

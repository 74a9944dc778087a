/*
 * Measures frames per second over windows of at least one second, tracking the minimum, the
 * maximum and a running average.
 */
using UnityEngine;

public class PatchDebug : MonoBehaviour
{
	private float _fps;
	
	private float _minFps;
	private float _maxFps;
	private float _avgFps;
	
	private float _lastTime;
	private float _frameCount;
	private float _seconds;
	
	string fps
	{
		get {
			return string.Format("{0:#.#}({1:#.#},{2:#.#},{3:#.#})"
			                     , _fps, _minFps, _avgFps, _maxFps);
		}
	}
	
	void Start()
	{
		_lastTime = Time.time;
	}
	
	void Update()
	{
		var seconds = Time.time;
		var during = seconds - _lastTime;
		
		++ _frameCount;
		
		if (during >= 1f)
		{
			_fps = _frameCount / during;
			
			// The first window seeds the minimum; the second sets the maximum, and a window equal
			// to the minimum leaves it unset for another try.
			if (_minFps == 0f)
			{
				_minFps = _fps;
			}
			else if (_maxFps == 0f)
			{
				if (_minFps > _fps)
				{
					_maxFps = _minFps;
					_minFps = _fps;
				}
				else if (_minFps < _fps)
				{
					_maxFps = _fps;
				}
			}
			else
			{
				_avgFps *= _seconds;
				
				// A new extreme pushes the displaced old extreme into the average instead of
				// itself; with min 30 and fps 25, the value 30 is averaged in.
				if (_minFps > _fps)
				{
					_avgFps += _minFps;
					_minFps = _fps;
				}
				else if (_maxFps < _fps)
				{
					_avgFps += _maxFps;
					_maxFps = _fps;
				}
				else
				{
					_avgFps += _fps;
				}
				
				++ _seconds;
				_avgFps /= _seconds;
			}
			
			_lastTime = seconds;
			_frameCount = 0;
		}
	}
}

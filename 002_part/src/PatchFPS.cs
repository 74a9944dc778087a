/*
 * For every window of at least one second, _fps becomes the frames counted per second, and the +1
 * counts the measuring frame.
 */
using UnityEngine;

public class PatchFPS : MonoBehaviour
{
	public float _fps;

	private float _frame;
	private float _last;

	void Start()
	{
		_last = Time.time;
	}
	
	void Update()
	{
		var seconds = Time.time;
		
		if (seconds - _last >= 1f)
		{
			_fps = (_frame + 1f) / (seconds - _last);
			
			_last = seconds;
			_frame = 0f;
		}
		else
		{
			++ _frame;
		}
	}
}

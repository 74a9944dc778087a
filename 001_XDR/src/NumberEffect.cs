/*
 * Pops up a number that, after a half-second delay, rises and grows out of zero scale over one
 * second. It then destroys its own GameObject.
 */
using UnityEngine;
using System.Collections;

public class NumberEffect : MonoBehaviour
{
	const float DefaultScale = 0.7f;
	const float DefaultHeight = 300;
	public NumberTile number;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void PlayAnim(long val)
	{
		// The default rise is 300 local units.
		PlayAnim(val, DefaultHeight);
	}

	public void PlayAnim(long val, float height)
	{
		// The long value is cast to int before display.
		number.SetValue((int)val, 1.1f);

		// The target is the current local position raised by height; for example, y 50 with the
		// default gives 350.
		Vector3 vectorDest = new Vector3(transform.localPosition.x, transform.localPosition.y + height, transform.localPosition.z);

		float time = 1f;
		float delay = 0.5f;

		Hashtable initializerDest = new Hashtable();
		initializerDest["time"] = time;
		initializerDest["easetype"] = "easeOutExpo";
		initializerDest["position"] = vectorDest;
		initializerDest["islocal"] = true;
		initializerDest["oncomplete"] = "OnMoved";
		initializerDest["delay"] = delay;

		iTween.MoveTo(gameObject, initializerDest);


		// Scale is set to 0.7 first because ScaleFrom animates from zero up to the current scale.
		gameObject.transform.localScale = Vector3.one * DefaultScale;
		
		Vector3 scaleZero = Vector3.zero;
		
		Hashtable initializer = new Hashtable();
		initializer["time"] = time;
		initializer["easetype"] = "easeOutExpo";
		initializer["scale"] = scaleZero;
		initializer["islocal"] = true;
		initializer["delay"] = delay;
		
		iTween.ScaleFrom(gameObject, initializer);
	}

	/// <summary>
	/// Runs as the move's oncomplete callback, so the object disappears when the rise ends.
	/// </summary>
	public void OnMoved()
	{
		GameObject.Destroy(gameObject);
	}
}

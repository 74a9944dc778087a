using UnityEngine;

/// <summary>
/// Empty scene script; it only gives the scale button test scene a component.
/// </summary>
public class ScaleButtonTest : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}

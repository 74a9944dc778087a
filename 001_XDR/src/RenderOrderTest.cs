/*
 * Applies renderQueue to this object's material at start, and two buttons step the value up or
 * down by 100.
 */
using UnityEngine;

public class RenderOrderTest : MonoBehaviour
{

	public int renderQueue = 2999;
	
	// Use this for initialization
	void Start ()
	{	
		// sharedMaterial is the material asset itself, so every renderer using that material
		// changes too.
		gameObject.renderer.sharedMaterial.renderQueue = renderQueue;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(0f, 0f, 100f, 50f), "+"))
		{
			renderQueue += 100;
			gameObject.renderer.sharedMaterial.renderQueue = renderQueue;
		}
		else if(GUI.Button(new Rect(0f, 50f, 100f, 50f), "-"))
		{
			renderQueue -= 100;
			gameObject.renderer.sharedMaterial.renderQueue = renderQueue;
		}		
	}
}

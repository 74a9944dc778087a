using UnityEngine;

public class BadCountProgressBar : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Called from an animation event; only "FadeOutDone" starts the flash clip.
	/// </summary>
	public void OnAnimationEvent(string eventName)
	{
		if( eventName == "FadeOutDone" )
		{
			Animation animation_ = gameObject.GetComponent<Animation>();
			
			if( animation_ != null )
			{
				animation_.Play( "BadCount_Progress_Flash" );
			}
		}
	}
}

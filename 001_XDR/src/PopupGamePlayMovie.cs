/*
 * Plays the tutorial movie full screen, then tells the parent given to ShowMovie to run
 * SetCasting3 and destroys itself.
 */
using System.Collections;
using UnityEngine;

public class PopupGamePlayMovie : MonoBehaviour
{
	Transform m_parent;
	
	IEnumerator Start()
	{
		Handheld.PlayFullScreenMovie("TutorialMovie.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
		yield return new WaitForEndOfFrame();
		
		NextStep();
	}
	
	void NextStep()
	{
		// With no parent set, the object is only destroyed.
		if(null != m_parent)
			m_parent.SendMessage("SetCasting3");
		
		Destroy(gameObject);
	}
	
	public void ShowMovie(Transform parent)
	{
		m_parent = parent;
	}
}

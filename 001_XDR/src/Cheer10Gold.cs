/*
 * Destroys its own game object when an animation event calls OnAnimationEnd at the end of its
 * clip.
 */
using UnityEngine;

public class Cheer10Gold : MonoBehaviour
{
	public void		OnAnimationEnd()
	{
		UnityEngine.Object.Destroy(gameObject);
	}
}

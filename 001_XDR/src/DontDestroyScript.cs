/*
 * Keeps the attached object alive across scene loads by marking it in Awake.
 */
using UnityEngine;

public class DontDestroyScript : MonoBehaviour
{
	void  Awake (){
		DontDestroyOnLoad (gameObject);
	}
}

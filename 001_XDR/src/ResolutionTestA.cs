/*
 * Remembers the sphere's start position. Whenever SceneUtility reports a screen change, the sphere
 * is moved to CAlign.Target2Current's result for that position and the camera, and the new screen
 * state is recorded so this runs once per change.
 */
using UnityEngine;

public class ResolutionTestA : MonoBehaviour
{
	public Camera m_cam = null;
	public GameObject m_sphere = null;
	Vector3 m_spherePos;

	public ResolutionTestA ()
	{
	}
	
	public void Awake ()
	{
	}

	void Start ()
	{
		SceneUtility.Screen_Reset();
		m_spherePos = m_sphere.transform.position;
	}
	
	void Update ()
	{
		if(SceneUtility.Screen_IsChanged())
		{
			m_sphere.transform.position = CAlign.Target2Current(m_cam, m_spherePos);
			SceneUtility.Screen_Set();
		}
	}

	void OnGUI()
	{
	}
}

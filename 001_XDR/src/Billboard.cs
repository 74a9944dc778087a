using UnityEngine;

/// <summary>
/// Turns this object toward the camera every frame; it does nothing while no camera is set.
/// </summary>
public class Billboard : MonoBehaviour {
	public Camera m_camera;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (m_camera != null) {
			transform.LookAt(m_camera.transform);
		}
	}
}

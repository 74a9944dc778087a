using UnityEngine;

/// <summary>
/// Holds references to two objects; no switching logic runs.
/// </summary>
public class CameraChange : MonoBehaviour {
	public GameObject main;
	public GameObject second;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

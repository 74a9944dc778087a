using UnityEngine;

public class Move : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnGUI()
    {
        if (GUI.Button(new Rect(0, 0, 100, 50), "+"))
        {
			// Transform.position returns a copy, so the changed copy has to be assigned back.
			Vector3 pos = transform.position;
			pos.y += 1.0f;
			transform.position = pos;
		}
		else if (GUI.Button(new Rect(0, 50, 100, 50), "-"))
		{
			Vector3 pos = transform.position;
			pos.y -= 1.0f;
			transform.position = pos;

		}
	}
}

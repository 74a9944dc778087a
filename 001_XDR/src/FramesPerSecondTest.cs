using UnityEngine;

public class FramesPerSecondTest : MonoBehaviour
{
	// Use this for initialization
    void Start()
    {
        // Getting the instance creates the frame-rate viewer.
        FPSViewer.GetInstance();
    }
    
    // Update is called once per frame
    void Update()
    {
    
    }
}

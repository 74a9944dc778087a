using UnityEngine;

public class ExceptionTest2 : MonoBehaviour {

	// Use this for initialization

    void TestA()
    {
        TestB();
    }
     
    void TestB()
    {
        TestC();
    }
    
    void TestC()
    {
        GameObject go = null;
        // Deliberate null dereference three calls deep, so the reported stack trace shows TestA,
        // TestB and TestC.
        go.name = string.Empty;
    }

	public void Start () 
    {
		SceneUtility.Start(null);
        TestA();
	}

    // Update is called once per frame
	public void Update () 
    {
	
	}
}

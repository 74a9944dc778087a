using UnityEngine;

/// <summary>
/// Bare scene that only forwards the lifecycle callbacks to SceneUtility.
/// </summary>
public class AquariumSceneTest : MonoBehaviourEx
{
    public Camera m_cameraUI;
	
	#region System Callback
	void Awake( )
    {
        SceneUtility.Awake();
    }

	// Use this for initialization
	void Start( )
    {
        SceneUtility.Start( this );
	}

	// Update is called once per frame
	void Update( )
    {
        SceneUtility.Update( );
	}

	void OnGUI()
	{
        SceneUtility.OnGUI( );
	}

    public override void OnInputEx( GameObject go )
    {
       
    }
	#endregion	
	
}

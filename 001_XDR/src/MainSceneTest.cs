/*
 * Boots the scene through SceneUtility and forwards Update and OnGUI to it; at Start it shows the
 * landing popup modally in its level-up form with level 10.
 */
using UnityEngine;

public class MainSceneTest : MonoBehaviourEx
{
	public Camera m_camera;
	
    void Awake()
    {
        SceneUtility.Awake();
    }

    void Start()
    {
        SceneUtility.Start();
        
        PopupLanding.GetInstance().ShowModal( m_camera, transform, this, PopupLanding.Type.LevelUp );
        PopupLanding.GetInstance().SetLevel( 10 );
    }
    
    public override void OnInputEx( GameObject go )
    {

	}
	
    void Update()
    {
        SceneUtility.Update();
    }
    
    void OnGUI()
    {
        SceneUtility.OnGUI();
    }
}

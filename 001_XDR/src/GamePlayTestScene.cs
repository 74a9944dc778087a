using UnityEngine;

public class GamePlayTestScene : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
        // Runs the shared scene setup before any Start method.
        SceneUtility.Awake();
    }
    
    void Start()
    {
        // Makes sure a user object exists when this scene is opened directly.
        if (GameGlobal.me == null)
            GameGlobal.me = new NetUser();
    }

    // Update is called once per frame
    void Update()
    {
    }
}

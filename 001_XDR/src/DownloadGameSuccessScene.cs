/*
 * Works as a one-shot bootstrap: it waits for BackgroundScene to load additively, runs
 * SceneUtility.Start, destroys itself, then loads GameMainScene, or CharacterSelectScene when
 * m_debugSelect is set.
 */
using UnityEngine;
using System.Collections;

public class DownloadGameSuccessScene : NetFishHandler {
    /// <summary>
    /// Set in the inspector to route to character selection instead of the main game.
    /// </summary>
    public bool m_debugSelect;
    
	// Use this for initialization
	IEnumerator Start () {

        yield return SceneUtility.LoadLevelAdditiveAsync("BackgroundScene");

		SceneUtility.Start(this);

        Destroy(gameObject);

        if(m_debugSelect)
		    Transit_CharacterSelectScene();
        else
            Transit_GameMainScene();
    }
	
	// Update is called once per frame
	void Update () {
	
	}


	private void Transit_CharacterSelectScene()
    {
        Destroy(gameObject);
        SceneUtility.LoadLevelAdditive("CharacterSelectScene", SceneUtility.From.fromLoginScene);
    }

	private void Transit_GameMainScene()
    {
        Destroy(gameObject);
        SceneUtility.LoadLevelAdditive("GameMainScene", SceneUtility.From.fromLoginScene);
    }
}

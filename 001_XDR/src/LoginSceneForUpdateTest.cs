/*
 * Runs SceneUtility setup, starts a NetFish login and, once the lobby is joined, moves to
 * GameUpdateTestScene; a button loads that scene directly without waiting.
 */
using UnityEngine;

public class LoginSceneForUpdateTest : NetFishHandler
{
	private void Awake()
	{
		SceneUtility.Awake();
	}

	void Start()
	{
		SceneUtility.Start( this );

		NetFish.instance.DoLogin();
	}
 
	void Update()
	{

	}

	void OnGUI()
	{
		if ( GUI.Button( new Rect( 0f, 0f, 100, 100 ), "GameUpdateTestScene" ) )
		{
			Application.LoadLevel( "GameUpdateTestScene" );
		}		
	}

	public override bool OnNetJoinLobby( Lobby lobby )
	{
		SceneUtility.LoadLevel( "GameUpdateTestScene" );

		return true;
	}
}

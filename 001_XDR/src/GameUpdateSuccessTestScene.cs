/*
 * Shows a column of debug buttons, each loading one named scene with Application.LoadLevel; each
 * scene must be included in the build for its load to work.
 */
using UnityEngine;
 
public class GameUpdateSuccessTestScene : MonoBehaviour
{
	void Start()
	{

	}

	void Update()
	{

	}

	void OnGUI()
	{
		// The buttons form one else-if chain, so at most one load is started per OnGUI call. Most
		// sit at x 100 with a 50-pixel vertical step; two are placed at x 200 and x 250.
		if ( GUI.Button( new Rect( 100f, 0f, 150f, 50f ), "FisheryUpdateScene" ) )
		{
			Application.LoadLevel( "FisheryUpdateTestScene" );
		}
		else if( GUI.Button( new Rect( 100f, 50f, 150f, 50f ), "GameMainScene" ) )
		{
			Application.LoadLevel( "GameMainScene" );
		}
		else if( GUI.Button( new Rect( 100f, 100f, 150f, 50f ), "GamePlayScene" ) )
		{
			Application.LoadLevel( "GamePlayScene" );
		}
		else if( GUI.Button( new Rect( 100f, 150f, 150f, 50f ), "CharacterTest" ) )
		{
			Application.LoadLevel( "CharacterTest" );
		}
		else if( GUI.Button( new Rect( 100f, 200f, 150f, 50f ), "Aqua" ) )
		{
			Application.LoadLevel( "aq_01" );
		}
		else if( GUI.Button( new Rect( 200f, 200f, 150f, 50f ), "AquaFishTest" ) )
		{
			Application.LoadLevel( "AquaFishTest" );
		}
		else if( GUI.Button( new Rect( 100f, 250f, 150f, 50f ), "GameMainScene" ) )
		{
			Application.LoadLevel( "GameMainScene" );
		}
		else if( GUI.Button( new Rect( 100f, 300f, 150f, 50f ), "CharacterSelectScene" ) )
		{
			Application.LoadLevel( "CharacterSelectScene" );
		}
		else if( GUI.Button( new Rect( 100f, 350f, 150f, 50f ), "MyRoomScene" ) )
		{
			Application.LoadLevel( "MyRoomScene" );
		}
		else if( GUI.Button( new Rect( 100f, 400f, 150f, 50f ), "KeepNet" ) )
		{
			Application.LoadLevel( "KeepNetScene" );
		}
		else if( GUI.Button( new Rect( 250f, 0f, 150f, 50f ), "aq_03_memtest" ) )
		{
			Application.LoadLevel( "aq_03_memtest" );
		}
	}
}

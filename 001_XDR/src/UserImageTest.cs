/*
 * Registers itself with NetFish and logs in. On joining the lobby it requests the current user's
 * photo and loads LogoRatingScene. The static callback hands the texture to m_w3image only while
 * the loaded level is still UserImageTest.
 */
using UnityEngine;

public class UserImageTest : NetFishHandler
{
	protected static UserImageTest m_this = null;
	public CWWWImage m_w3image;
	
	public void Awake()
	{
	}
	
	void Start()
	{
		m_this = this;

		NetFish.instance.HandlerAdd(this);
		NetFish.instance.DoLogin();
	}
	
	void Update()
	{

	}
	
	void OnGUI()
	{
	}

	public override bool OnNetJoinLobby( Lobby lobby )
	{
		User user = Caramel.instance.user;

		Caramel.instance.controller.DownloadPhoto( user._number, OnDownloadComplete ); 

		Application.LoadLevel( "LogoRatingScene" );

		return true;
	
	}

	public static void OnDownloadComplete( Texture2D photo )
	{
		if ( Application.loadedLevelName == "UserImageTest" )
		{
			m_this.m_w3image.OnDownloadComplete(photo);
		}
	}
	
}

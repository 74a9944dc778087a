/*
 * Awake clears state left from earlier runs: globals, the NetFish connection, resource packs,
 * purchasing flavors, strings and the photo cache. Start plays a studio logo fade and begins the
 * client version check. When the fade ends, the BI screen shows and NextScene waits for the check.
 * It then loads DownloadScene with GameMainScene as its success target and DownloadGameFaiScene as
 * its failure target.
 */
using UnityEngine;
using System.Collections;

public class LogoRatingScene : NetFishHandler 
{
	public SimpleSprite m_studio;
	public PackedSprite m_studioLogo;
	public GameObject m_bi;

	private Hashtable m_htStudio = new Hashtable();

	private bool checkedVersion = false;


	void Awake() {
		//loading 초기화
		PopupLoading.Reset();

		// Reset GameState.
		GameGlobal.Reset();
		GameGlobal.LoadOption();
		
		//SceneUtility
		SceneUtility.CreateCaramelController();
		SceneUtility.Awake();
		SceneUtility.SetAutoRotate();
		SceneUtility.DontDestroyPack_Destroy();
		
		// netfish 끊기.
		if( NetFish.instance != null && NetFish.instance.IsConnected() )
		{
			NetFish.instance.DoDisconnect();
		}
		
		// pack release.
		ResourceManager.GetInstance().Release();
		
		// 이전 Flavor가 남아 있다면 삭제한다.
		Flavor flavorCheck = Caramel.instance.GetFlavor("Purchasing.Delivery");
		if(flavorCheck != null) {
			Caramel.instance.RemoveFlavor(flavorCheck);
		}
		flavorCheck = Caramel.instance.GetFlavor("Purchasing.InApp");
		if(flavorCheck != null) {
			Caramel.instance.RemoveFlavor(flavorCheck);
		}

		TutorialManager.Create();

		StringBundle sb = StringBundle.GetInstance ();
		sb.Reset ();

		// Trash Photos Removal
		Caramel.instance.controller.ClearPhotosCache ();
	}


	void Start () {
		// 이전 씬에서 처리가 지연된 메시지를 처리해버린다.
		SceneUtility.Start(this);

		//SoundManager
		SoundManager.GetInstance().StopBGM ();

		//fading animation
		m_htStudio.Add ("color", new Color (.5f, .5f, .5f, 0f));
		m_htStudio.Add ("time", 0.2f);
		m_htStudio.Add ("delay", 1.3f);
		m_htStudio.Add ("oncompletetarget", gameObject); 
		m_htStudio.Add ("oncomplete","OnStudioFadeEnd");

		//Init objs setting
		m_bi.gameObject.SetActiveRecursively( false );
		m_studio.gameObject.SetActiveRecursively( false );
	
		StartStudioFade();
		StartCoroutine(CheckVersion());
	}

	IEnumerator CheckVersion()
	{
		yield return null;

		checkedVersion = CheckClientVersion.Check();
	}

	void Update () {	
		SceneUtility.Update();
	}

	void OnGUI()
	{
		SceneUtility.OnGUI();
	}

	void StartStudioFade()
	{
		m_studio.gameObject.SetActiveRecursively(true);
		iTween.ColorTo(m_studio.gameObject, m_htStudio);
		iTween.ColorTo(m_studioLogo.gameObject, m_htStudio);
	}

	void OnStudioFadeEnd()
	{
		//활성화 시킨다.
		m_studio.gameObject.SetActiveRecursively(false);
		m_bi.gameObject.SetActiveRecursively( true );
		Camera.mainCamera.orthographicSize = 320f;

		StartCoroutine(NextScene());
	}

	private IEnumerator NextScene()
	{
		// Polls each frame, and only a true result from CheckClientVersion.Check lets the scene
		// move on.
		while (!checkedVersion)
		{
			yield return null;
		}

		// iOS 앱스토어 공개 시 다운로드를 Patch File Download로 변경한다.
		DownloadManager.strSucNextSceneName = "GameMainScene";
		DownloadManager.strFailNextSceneName = "DownloadGameFaiScene";
		SceneUtility.LoadLevel("DownloadScene");
	}
}

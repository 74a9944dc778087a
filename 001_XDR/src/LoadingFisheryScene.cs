/*
 * Start cancels pending downloads, then either loads GamePlayScene at once or, when
 * Global.isUseHABLoad is set, starts downloading the selected fishery's .mul file through
 * DownloadManager. That download has GamePlayScene as its success target and GameMainScene as its
 * failure target. Network errors show an OK popup, and its button returns to WorldMapScene.
 */
using UnityEngine;
//===============================================================
// LoadingFisheryScene
// - 낚시터 로딩씬
//===============================================================	
public class LoadingFisheryScene : MonoBehaviourEx
{
	bool downloadComplete = false;

	void Awake() {
		SceneUtility.Awake();
	}

	void Start()
	{
		SceneUtility.Start(this);
		LoadingFishery();
	}
	
	void Update ()
	{
		SceneUtility.Update();

		if (!downloadComplete)
		{
			float progress = Caramel.instance.controller.downloadProgress;
			if (1f <= progress)
			{
				downloadComplete = true;
			}
		}
	}
	
	void OnGUI()
	{
		SceneUtility.OnGUI();
	}
	
	bool LoadingFishery()
	{
		Caramel.instance.controller.CancelDownloads();
		if (Global.isUseHABLoad)
		{
			LoadFisheryByUpdate();
		}
		else
		{
			downloadComplete = true;
			Application.LoadLevel("GamePlayScene");
		}
		
		return true;
	}

	bool LoadFisheryByUpdate() {
		// Without DownloadManager.dwScript nothing is started and no scene change is requested.
		if (DownloadManager.dwScript == null)
		{// error - logo, rating에서 다운로더 생성 필요.
			return false;
		}
		
		//다운에 성공할 경우 이동할 씬이름
		DownloadManager.strSucNextSceneName = "GamePlayScene";
		
		//다운에 실패할 경우 이동할 씬이름
		DownloadManager.strFailNextSceneName = "GameMainScene";
		
		//다운로드할 파일명을 지정한다. ex) "1_fishisland_png.mul"
		string fileName = GameState.selectedFisheryPrefabName + ".mul" ;
		
		// For example, a prefab name "1_lake" requests "1_lake.mul".
		DownloadManager.dwScript.DownloadStart(fileName);
		
		return true;
	}

	public override bool OnNetCaramelError() {
		PopupBasicS popup = PopupBasicS.GetInstance();
		popup.ShowModal (transform, Camera.mainCamera, this, null, PopupBasicS.Layout.OK, false, false);
		CUtility.SetLocalZPosition(popup.gameObject, -500);
		popup.SetText("FISHISLAND", "Network is not responding.\nPlease check your connection and try again.");
		return false;
	}

	public override void OnInputEx(GameObject go) {
		// Any PopupBasicS button counts, since the error popup here uses the OK layout.
		if(go.name.StartsWith("PopupBasicS "))
		{
			SoundManager.GetInstance().Play ("fish_button", false, false, false);
			SceneUtility.LoadLevel ("WorldMapScene");
		}
	}
}

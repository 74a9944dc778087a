using UnityEngine;
//===============================================================
// LoadingGameScene
// - 네이티브 플러그인 1호 Caramel Test용
//===============================================================	
public class LoadingGameScene : MonoBehaviour
{
	public GameObject textSuccess;
	public GameObject textFail;

	void Awake() {
		SceneUtility.Awake();

		// 개발 시 적용하지 않는다.
		GameGlobal.PNG_Disable();
		GameGlobal.PSLU_Disable();
	}
	
	// Use this for initialization
	void Start () 
	{
		// The target scenes must be set before DownloadScene loads. Otherwise DownloadScene's
		// Awake falls back to GameMainScene.
		SceneUtility.Start();
		
		//다운에 성공할 경우 이동할 씬이름
		DownloadManager.strSucNextSceneName = "TitleScene";
		
		//다운에 실패할 경우 이동할 씬이름
		DownloadManager.strFailNextSceneName = "TitleScene";
		
		Application.LoadLevel("DownloadScene");
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}

/*
 * Runs the resource download screen, with m_state tracking the network check, download, pause and
 * completion. Update mirrors the downloader's progress into the bar and watches for stalls.
 * OnDownloadEvaluator answers whether downloading may go on, and OnFileDownloaded and
 * OnDownloadComplete take per-file and finish notices. Errors, a stall over TIMEOUT, or an app
 * resume all reload this scene, which restarts the download.
 */
using UnityEngine;

public class DownloadScene : MonoBehaviourEx {
	/// <summary>
	/// This is the number of seconds without visible progress, or spent in COMPLETE, before the
	/// failure alert appears.
	/// </summary>
	private const float TIMEOUT = 20f;

	public LoadingProgress m_loadingProgresss;
	public SpriteText m_textCheckUpdate;
	public GameObject m_checkDownloadObj;

	enum STATE {
		NONE,
		NETWORK_CHECKING,
		NETWORK_CHECKED,
		DOWNLOAD,
		PAUSE,
		COMPLETE,
	}

	private STATE m_state;
	private float m_deltaTime;
	private float m_lastProgress;

	// Wiffi 체크를 실행했는가? (아니라면 5M 이상파일은 다운로드가 불가능)
	public static bool m_checkedWifi = false;

	void Awake() {
		SceneUtility.Awake();

		// 개발 시 적용하지 않는다.
		GameGlobal.PNG_Disable();
		GameGlobal.PSLU_Disable();

		// A target set by the scene that loaded this one is kept, and only an empty name falls
		// back to GameMainScene.
		if(DownloadManager.strSucNextSceneName.Length == 0)
		{
			DownloadManager.strSucNextSceneName = "GameMainScene";
		}
	}

	// Use this for initialization
	void Start ()
	{
		SceneUtility.Start(this);

		Caramel.AddHandler<int> (ref Caramel.instance.OnAlert, OnAlert);

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		m_loadingProgresss.SetProgress(0f);
		m_textCheckUpdate.Text = "Checking for updates";

		// Starting in NETWORK_CHECKED lets Update move to DOWNLOAD as soon as progress is below 1.
		m_state = STATE.NETWORK_CHECKED;
		m_checkDownloadObj.active = true;
	}

	void OnDestroy ()
	{
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		Caramel.RemoveHandler<int> (ref Caramel.instance.OnAlert, OnAlert);
	}

	/// <summary>
	/// Returns true to let downloading go on and null to hold it. From NONE, a LAN connection
	/// proceeds; with downloadRemains at 5 or more it shows the Wi-Fi popup and holds in
	/// NETWORK_CHECKING until Continue sets NETWORK_CHECKED; otherwise it proceeds. PAUSE also
	/// holds, and once m_checkedWifi is set every call returns true.
	/// </summary>
	public bool? OnDownloadEvaluator() {
		if (!m_checkedWifi) {
			switch (m_state) {
			case STATE.NONE:
					if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
					m_state = STATE.NETWORK_CHECKED;
						return true;
				}
					else if (Caramel.instance.controller.downloadRemains >= 5) {
					ShowWifiPopup();
					m_state = STATE.NETWORK_CHECKING;
					return null;
				}
					else {
					m_state = STATE.NETWORK_CHECKED;
						return true;
					}
				case STATE.NETWORK_CHECKING:
					return null;
				case STATE.NETWORK_CHECKED:
				case STATE.DOWNLOAD:
				case STATE.COMPLETE:
					return true;
				case STATE.PAUSE:
					return null;
			}
		}
		return true;
	}

	private void ShowWifiPopup()
	{
		PopupBasicS popup = PopupBasicS.GetInstance();
		popup.ShowModal (transform, Camera.mainCamera, this, null, PopupBasicS.Layout.Two, true, false);
		popup.SetText("Wi-Fi is not currently active.", "Downloading while Wi-Fi is inactive \nmay incur network data charges. \nWould you like to proceed?");
		popup.SetButton("Cancel", "Continue");
		CUtility.SetLocalZPosition(popup.gameObject, -50);
		Curtain dimmed = Curtain.Create (Camera.mainCamera, popup.transform, 1f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		SceneUtility.Update();

		float progress = Caramel.instance.controller.downloadProgress;
		if (m_state == STATE.NETWORK_CHECKED)
		{
			if (progress != 1f)
			{
				m_state = STATE.DOWNLOAD;
				m_lastProgress = progress;
				m_deltaTime = 0f;
			}
		}
		else if (m_state == STATE.DOWNLOAD)
		{
			m_loadingProgresss.SetProgress(Caramel.instance.controller.downloadProgress);
			// The files still downloading count too, so a large file that keeps moving is no stall.
			float moving = progress;
			if (UDownload._jobs != null)
			{
				foreach (UDownload.Job job in UDownload._jobs)
				{
					moving += job._progress;
				}
			}
			// For example, overall 0.40 plus one job at 0.30 gives 0.70. If the job reaches 0.35
			// on the next frame, the sum is 0.75 and the stall timer restarts.
			if (moving != m_lastProgress)
			{
				m_lastProgress = moving;
				m_deltaTime = 0f;
			}
			// Reaching 1 switches the panel to the loading view; the timer is reset but keeps
			// counting in COMPLETE.
			if (1f <= progress)
			{
				m_loadingProgresss.ShowLoading();
				m_deltaTime = 0f;
				m_state = STATE.COMPLETE;
				m_textCheckUpdate.gameObject.active = false;
			}
		}
		// TIMEOUT 이상 설정
		if (m_state == STATE.DOWNLOAD || m_state == STATE.COMPLETE)
		{
			m_deltaTime += Time.deltaTime;
			// ShowAlert sets PAUSE, so the alert is raised once and the timer then stops.
			if (m_deltaTime > TIMEOUT)
			{
				ShowAlert();
			}
		}
	}
	
	void OnGUI()
	{
		SceneUtility.OnGUI();
	}
	
	/// <summary>
	/// Turns a file path into a label, e.g. "a/1_big_lake.mul" to "1_big_lake" to "big lake". It
	/// resets the stall timer because a finished file counts as progress.
	/// </summary>
	public void OnFileDownloaded(string path)
	{
		// 경로에서 파일명만을 반환.
		int img = path.LastIndexOf('/');
		if (0 < img)
		{
			path = path.Substring(img + 1);
		}
		// 확장자를 제거한다.
		int ext = path.IndexOf('.');
		if (0 < ext)
		{
			path = path.Substring(0, ext);
		}
		// "2_..." -> "..."
		if (2 < path.Length && path[1] == '_')
		{
			path = path.Substring(2);
		}
		// '_'를 공백으로 변경.
		path = path.Replace('_', ' ');

		m_textCheckUpdate.Text = path;
		m_deltaTime = 0f;
	}
	
	public void OnDownloadComplete()
	{
		m_deltaTime = 0f;
		m_state = STATE.COMPLETE;
		m_textCheckUpdate.gameObject.active = false;
		m_loadingProgresss.SetProgress(1f);
		m_loadingProgresss.ShowLoading();
	}
	
	public override bool OnNetCaramelError ()
	{
		if (Caramel.instance.errorDomain == Caramel.Domain.Caramel)
		{
			// Only failed or cancelled downloads are handled here, returning false; every other
			// error returns true.
			if (Caramel.instance.error == Caramel.Error.DownloadFailed || Caramel.instance.error == Caramel.Error.DownloadCancelled)
			{
				GameObject download = GameObject.Find("download");
				if (null != download)
				{
					DownloadScript dwScript = download.GetComponent<DownloadScript>();
					if (null != dwScript)
					{
						// DownloadScene에서 다음 씬으로 넘기는 로직이 필요하다.
						dwScript.m_downloadFailed = true;
					}
				}
				// 다운로드, 네트워크 오류 시 재실행.
				ShowAlert();
				return false;
			}
		}
		return true;
	}

	private void ShowAlert()
	{
		m_state = STATE.PAUSE;

		// Downloads are cancelled before the alert; OnAlert, registered in Start, reloads this
		// scene.
		Caramel.instance.controller.CancelDownloads();
		Caramel.instance.controller.LaunchAlert(
			"Download Failed.", 
			"Network is not responding.\nPlease check your connection and try again.", 
			"OK",
			string.Empty,
			string.Empty
		);
	}

	void OnAlert(int button)
	{
		// 진행 중인 다운로드를 취소하고 처음부터 실행하기 위해, 다운로드 Scene을 재실행한다.
		Application.LoadLevel ("DownloadScene");
	}
	
	/// <summary>
	/// Reloads this scene on resume, cancelling downloads first unless ShowAlert already did so on
	/// entering PAUSE.
	/// </summary>
	public override bool OnCaramelResume ()
	{
		// 지금 재실행 했다면 다운로드가 초기화 되었을것이다.
		if (m_state != STATE.PAUSE) 
		{
			// 그런데도 다운로드가 이뤄지고 있다면 취소하고 다시 실행하자.
			Caramel.instance.controller.CancelDownloads ();
		}
		Application.LoadLevel ("DownloadScene");
		return false;
	}
	
	public override void OnInputEx(GameObject go) 
	{
		// Popup buttons are told apart by name. The one ending in Left (Cancel) leaves for
		// LogoRatingScene, and Right (Continue) makes OnDownloadEvaluator return true from then
		// on.
		if(go.name.StartsWith("PopupBasicS "))
		{
			if(go.name.EndsWith("Left"))
			{
				Application.LoadLevel("LogoRatingScene");
			}
			else if (go.name.EndsWith("Right"))
			{
				PopupBasicS.DelInstance();
				m_checkedWifi = true;
				m_state = STATE.NETWORK_CHECKED;
			}
		}
	}
}

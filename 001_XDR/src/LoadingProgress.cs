/*
 * SetProgress moves the bar and the percent label, and ShowLoading swaps the downloading part for
 * the loading part.
 */
using UnityEngine;

public class LoadingProgress : MonoBehaviour {
	public GameObject m_downloading;
	public GameObject m_loading;
	public UIProgressBar m_progress;
	public SpriteText m_percent;
	
	private void Awake()
	{
		m_loading.SetActiveRecursively(false);
	}
	
	public void ShowLoading()
	{
		m_downloading.SetActiveRecursively(false);
		m_loading.SetActiveRecursively(true);
	}
	
	public void SetProgress(float value)
	{
		//progressbar value변경
		m_progress.Value = value;
		//percent값 변경
		int percent = (int)(value*100);
		// The cast truncates, so 0.999 shows 99% and 100% appears only at 1.
		string percentString = percent.ToString()+ "%";
		m_percent.Text = percentString;
	}

}

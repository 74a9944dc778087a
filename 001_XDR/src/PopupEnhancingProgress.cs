/*
 * A timed progress bar that runs from 0 to 100% over m_totalTime seconds. The label and slider are
 * redrawn only when the whole percent changes. When it reaches 100%, ProgressEnded runs 0.1
 * seconds later and sends this popup's own GameObject to the stored receiver as an input.
 * IsEndProgress is true only once 100% has been reached.
 */
using System;
using UnityEngine;


public class PopupEnhancingProgress : Popup {

	public SpriteText m_textTitle;
	public SpriteText m_textPercent;
	public UISlider m_slider;

	public float m_totalTime;

	private float m_deltaTime = 0.0f;
	/// <summary>
	/// Starts at -1 so the first Update always draws; 0 would skip drawing the initial 0%.
	/// </summary>
	private int m_percent = -1;

	////////////////////////////////////////////////////////////////
	static protected PopupEnhancingProgress m_instance = null;
	static public PopupEnhancingProgress GetInstance()
	{
		if (null == m_instance)
		{
			m_instance = CUtility.Instantiate<PopupEnhancingProgress>("Prefab/Popup/Popup Enhancing Progress");
		}
		return m_instance;		
	}
	static public void DelInstance()
	{
		if (null != m_instance)
		{
            m_instance.Destroy();
			m_instance = null;
		}
	}
	static public bool IsExist()
	{
		return null != m_instance;
	}

	public bool IsEndProgress()
	{
		if( m_percent == 100){
			return true;
		}
		return false;
	}
	////////////////////////////////////////////////////////////////
	public override void Start()
	{
		m_textTitle.Text = "Enhancing...";
	}
	public override void Update()
	{
		m_deltaTime += Time.deltaTime;

		// Example: with m_totalTime 2 and 1.5 seconds elapsed, lerp is 0.75, showing 75%.
		float lerp = Mathf.InverseLerp(0, m_totalTime, m_deltaTime);
		lerp = Mathf.Clamp01(lerp);

		int percent = (int)(lerp*100.0f);
		if( percent != m_percent){
			m_percent = percent;

			m_textPercent.Text = m_percent.ToString() + "%";
			m_slider.Value = lerp;

            // This runs only when the percent changes, so the end notice is scheduled once.
            if (percent == 100) {
                Invoke("ProgressEnded", 0.1f);
            }
		}

	}

    private void ProgressEnded() {
        base.OnInputEx(base.gameObject);
    }

	public void ShowModal( Camera cam, Transform parent , UIInputEx recv)
	{
		base.ShowModal(null, cam);

		p_recv = recv;

		transform.parent = parent;
		transform.localPosition = new Vector3(0.0f,0.0f,-50.0f);

        Curtain.Create(cam, transform, 1.0f);
	}
}

/*
 * Drives a timed progress popup for enhancing, dismantling or combining an item. GetInstance
 * creates the singleton from the prefab matching the type and stores the type in a static field,
 * which Start reads to choose the title. ShowModal attaches the popup under a parent with a
 * curtain and the item icon. Update turns elapsed time into a whole percentage and, on reaching
 * 100, hands the popup's game object to the receiver after a short delay.
 */
using UnityEngine;

public class PopupProgress : Popup {
	public enum PROGRESS_TYPE
	{
		ENHANCING,
		BREAK,
		MIX,
	};

    protected static PopupProgress m_instance = null;
    public static PopupProgress GetInstance(PopupProgress.PROGRESS_TYPE type)
    {
        if(null == m_instance)
        {
			switch(type)
			{
			case PROGRESS_TYPE.ENHANCING:
            	m_instance = CUtility.Instantiate<PopupProgress>("Prefab/Popup/Popup Enhancing Progress");
				break;
			case PROGRESS_TYPE.BREAK:
            	m_instance = CUtility.Instantiate<PopupProgress>("Prefab/Popup/Popup Break Item Progress");
				break;
			case PROGRESS_TYPE.MIX:
            	m_instance = CUtility.Instantiate<PopupProgress>("Prefab/Popup/Popup Mix Item Progress");				
				break;
			}

			// The type is stored only when a new instance is made, so a later call with another
			// type returns the existing popup unchanged.
			m_progressType = type;
        }

        return m_instance;
    }

    public static void DelInstance()
    {
        if (null != m_instance)
        {
            m_instance.Destroy();
            m_instance = null;
        }
    }

    public static bool IsExist()
    {
        return (m_instance != null ? true : false);
    }

    public bool IsEndProgress()
    {
		if (m_percent == 100)
			return true;
		else
			return false;
    }

    // Use this for initialization
    public override void Start () {

		switch(m_progressType)
		{
		case PROGRESS_TYPE.ENHANCING:
			m_textTitle.Text = "Enhancing...";
			break;
		case PROGRESS_TYPE.BREAK:
			m_textTitle.Text = "Dismantling item...";					
			break;
		case PROGRESS_TYPE.MIX:
			m_textTitle.Text = "Combining items...";										
			break;
		}
	}
	
	// Update is called once per frame
	public override void Update () {
        m_deltaTime += Time.deltaTime;

        // InverseLerp maps elapsed time onto 0 to 1 over m_totalTime; for example, 1.5 s of a 3 s
        // total gives 0.5, shown as 50%.
        float nTemp = Mathf.InverseLerp( 0, m_totalTime, m_deltaTime);
        nTemp = Mathf.Clamp01 (nTemp);

        int nResult = (int)(nTemp * 100);
        // The text, slider and end check update only when the whole percentage changes, so the
        // 100% branch fires once.
        if (nResult != m_percent)
        {
            m_percent = nResult;
            m_textPercent.Text = m_percent.ToString() + "%";
            m_slider.Value = nTemp;

            if (nResult == 100)
            {
                Invoke("ProgressEnded", 0.1f);
            }
        }
	}

    void ProgressEnded()
    {
        base.OnInputEx(this.gameObject);
    }
    /// <summary>
    /// Starts at -1 so the first Update always differs from it and writes the initial percentage.
    /// </summary>
    int m_percent = -1;

    public void ShowModal(Camera cam, Transform parent, UIInputEx recv, GameItem item)
    {
        base.ShowModal(null, cam);
        p_recv = recv;

        transform.parent = parent;
        transform.localPosition = new Vector3(0, 0, -50);

        Curtain curtain = Curtain.Create(cam, transform, 1f);
		// Only the enhancing popup makes its curtain nearly transparent.
		if(m_progressType == PROGRESS_TYPE.ENHANCING)
			curtain.SetAlpha(0.001f);
		
		if(item != null)
			CUtility.SetIconItemTexture(m_imageIconCurrent, item.m_itemMaster.str2dImgName);
    }

    public SimpleSprite m_imageIconCurrent;
    public SpriteText m_textTitle;
    public SpriteText m_textPercent;
    public UISlider m_slider;

    public float m_totalTime;
    private float m_deltaTime = 0;
	static protected PopupProgress.PROGRESS_TYPE m_progressType;
}

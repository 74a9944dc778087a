/*
 * Shows a daily quest popup as a lazily created singleton. GetInstance builds it from a prefab on
 * first use. ShowModal parents it, records the camera and fills up to three titles from the
 * one-day quest progress list. Start then moves it to the camera's x and y. Closing plays a sound
 * and goes through DelInstance, which releases the widget references and destroys the game object.
 */
using UnityEngine;

public class PopupDayQuest : MonoBehaviour {
	public SpriteText m_quest1 = null;
	public SpriteText m_quest2 = null;
	public SpriteText m_quest3 = null;

	public Transform m_collider = null; 
	private Transform m_basicTransform = null;
	
    protected static PopupDayQuest m_instance = null;
	public static PopupDayQuest GetInstance()
	{
        if(null == m_instance)
        {
            m_instance = CUtility.Instantiate<PopupDayQuest>("Prefab/Popup/Popup Quest Day");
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

    public virtual void Destroy()
    {
        ReleaseHandler();

        // Unity3D Object destroy
        UnityEngine.Object.Destroy(this.gameObject);
    }

	// Use this for initialization
	void Start () {
		// m_basicTransform is set only in ShowModal, so this repositioning happens only if
		// ShowModal ran before Start.
		if( m_basicTransform != null )
		{
			transform.localPosition = new Vector3(m_basicTransform.localPosition.x, m_basicTransform.localPosition.y, transform.localPosition.z) ;
		} 
		
		m_collider.localPosition = new Vector3(0, 0, 0);
	}
	
    public void ShowModal(Transform parent, Camera cam)
    {
		m_collider.GetComponent<CAlign>().SetCamera(cam);
		
		m_instance.transform.parent = parent;
		m_basicTransform   	   = cam.transform ; 
		
		int count = 1; 
		//成害峰壕唐 е唐担: 划井加亡↑泣 4 
		foreach( _FISHING_QuestProgressInfo it in QuestData.m_lstOnedayQuestProgressInfo ) {
			_FISHING_QuestMastInfo info = QuestData.GetQuestInfo(it.nId);
			
			// count advances even when a quest's master info is missing, so that entry leaves its
			// slot unchanged and the next title goes to the following slot.
			if( info != null && count == 1 ) {
				m_quest1.Text = info.strQuestTitle;
			} else if ( info != null && count == 2 ) {
				m_quest2.Text = info.strQuestTitle;
			} else if ( info != null && count == 3 ) {
				m_quest3.Text = info.strQuestTitle;
				break;
			} 
			
			count ++;
		}
    }
	
    void OnBtnClose() {
		SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

		DelInstance();
    }
	
    private void ReleaseHandler()
    {
        m_quest1 = null;
        m_quest2 = null;
        m_quest3 = null;
		
		m_collider = null;
    }
}

/*
 * A lazily created singleton popup loaded from a prefab. Its list, info and result panels slide
 * horizontally with iTween between an on-screen x and off-screen positions at plus or minus 1500.
 * Opening info or result slides the list off to the left; going back slides the shown panel off to
 * the right and the list to x 0. ShowPopup must run before ClosePopup, which reads the stored
 * parent's CWorldMapScene.
 */
using UnityEngine;
using System.Collections;

public class PopupCompetition : MonoBehaviourEx
{
    public GameObject m_CompetitionList;
    public GameObject m_CompetitionInfo;
    public GameObject m_CompetitionResult;
    public GameObject m_npc;
    public Transform m_collider;
    private Transform m_parent;
    [HideInInspector]public Camera m_camera;
	public bool	m_bCurrentCompetitionInfo;	//true=current,false=last
	
	private float m_fRightPosX = 1500.0f;
	private float m_fLeftPosX = -1500.0f;

    //====================================================================================
    //Singleton
    protected static PopupCompetition m_instance = null;
	public static PopupCompetition GetInstance()
	{
        if (null == m_instance)
        {
            // Created from the prefab on first request; later calls return the same instance until
            // DelInstance.
            m_instance = CUtility.Instantiate<PopupCompetition>("Prefab/Popup/Popup Competition");
        }
		return m_instance;
	}
	
	public static void DelInstance()
	{
        if (null != m_instance)
        {
            m_instance.Destroy();
            // Cleared so the next GetInstance builds a fresh popup.
            m_instance = null;
        }
	}

    public static bool IsExist()
    {
        if (m_instance != null)
            return true;

        return false;
    }

	public virtual void Destroy()
	{
		GameObject.Destroy( gameObject );
	}
    //====================================================================================
    void Start()
    {
        string path = "npc2";
        CUtility.SetTexture(m_npc.GetComponent<SimpleSprite>(), path);
    }

    public void ShowPopup(Camera cam, Transform parent)
    {
        transform.parent = parent;
        m_camera = cam;
        m_parent = parent;
    }

	public void ShowCompetitionInfo()
	{
		MoveTo(m_CompetitionList, m_fLeftPosX);
		MoveTo(m_CompetitionInfo, 88.34108f);
        MoveNpc(true);
	}

    public void ShowCompetitionResult()
    {
        MoveTo(m_CompetitionList, m_fLeftPosX);
        MoveTo(m_CompetitionResult, 0.0f);
    }

    public void ShowCompetitionList(bool bResult)
    {
		// Returning to the list always clears the current-competition flag.
		m_bCurrentCompetitionInfo = false;
        if (bResult)
        {
            MoveTo(m_CompetitionResult, m_fRightPosX);
        }
        else
        {
            MoveTo(m_CompetitionInfo, m_fRightPosX);
            MoveNpc(false);
        }

        MoveTo(m_CompetitionList, 0.0f);
    }

    /// <summary>
    /// Only x changes; y and z keep the panel's current local position. Each move waits 0.5 s, then
    /// runs 0.5 s linearly, so a panel arrives one second after the call.
    /// </summary>
    private void MoveTo(GameObject obj, float xPos)
    { 
        Hashtable tt = new Hashtable();
		Vector3 _desPos = obj.transform.localPosition;
		_desPos.x = xPos;
        tt["position"] = _desPos;
        tt["time"] = 0.5f;
        tt["easetype"] = iTween.EaseType.linear;
        tt["delay"] = 0.5f;
        tt["oncompletetarget"] = gameObject;
        tt["isLocal"] = true;

        iTween.MoveTo(obj, tt);
    }

    private void MoveNpc(bool bShow)
    {
        Hashtable tt = new Hashtable();
        Vector3 _desPos = m_npc.transform.localPosition;
        if (bShow)
        {
            // The info view brings the npc in to a fixed x; hiding sends it to -1500, over 0.6 s
            // with a cubic ease-out.
            _desPos.x = -234.2984f;
        }
        else
        {
            _desPos.x = -1500.0f;
        }
        tt["position"] = _desPos;
        tt["time"] = 0.6f;
        tt["easetype"] = iTween.EaseType.easeOutCubic;
        tt["delay"] = 0.5f;
        tt["oncompletetarget"] = gameObject;
        tt["isLocal"] = true;

        iTween.MoveTo(m_npc.transform.gameObject, tt);
    }

	public void ClosePopup()
	{
		PopupCompetition.DelInstance();
		// This still works after DelInstance because Unity defers Destroy to the end of the frame,
		// so m_parent stays readable.
		m_parent.GetComponent<CWorldMapScene>().ShowTopMenu(true);
    }



}

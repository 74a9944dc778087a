/*
 * Fills one row of the main quest list. It writes the index, fishery name and point text into the
 * assigned sprite texts, then shows either the finish image or a progress counter, depending on
 * whether progress has reached the total.
 */
using UnityEngine;

using Protocol;

public class MainQuestListItemData : MonoBehaviour {
	void Start () {
        
	}

	//----------------------------- Make item ------------------------------- 
	public void SetItemData(int index, string strFisheryName, string strPoint, int nQuestProgerss, int nQuestTotalCnt)
	{
        // 紜鏄惁瀹屾
        bool bComplete = false;
        // Completion needs exact equality, so progress above the total still takes the counter
        // branch.
        if (nQuestProgerss == nQuestTotalCnt)
            bComplete = true;
		
		m_fisheryName.Text = strFisheryName;
		m_pointText.Text   = strPoint;

        if (bComplete)
        {
            // 瀹屾
            m_progressText.Hide(true);
            CUtility.SetTexture(m_progressImg, "finish");
        }
		else
        {	// 杩搴
            m_progressImg.Hide(true);
			// 鍙?Color
			Color colors = new Color( 0.7372549f, 0.2980392f ,0.1450981f, 1);
			Color colorBlue = new Color( 0.9960785f, 0.3098039f, 0.2f, 1);
			
            m_progressText.Text = colors + "(" + colorBlue + nQuestProgerss + colors + "/" + nQuestTotalCnt + ")";
        }
		
		m_Index.Text = index.ToString();
	}

    /// <summary>
    /// Once this runs, the widget fields are null, so SetItemData must not be called on this row
    /// again.
    /// </summary>
    public void ReleaseHandler()
    {
		m_Index = null;
        m_progressText = null;
        m_progressImg = null;
		m_fisheryName = null;
        m_pointText = null;
    }

	public SpriteText m_Index;
    public SpriteText m_progressText;
    public SimpleSprite m_progressImg;
	public SpriteText m_fisheryName;
    public SpriteText m_pointText;
}

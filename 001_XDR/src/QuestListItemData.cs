/*
 * Styles one row of the quest list. SetItemData writes the level and title and styles the row by
 * state. Start, which runs later, shows the disabled background only for NEXT and READY rows, or
 * for any row after SetDisable, which also hides everything else.
 */
using UnityEngine;

public class QuestListItemData : MonoBehaviour
{
	/// <summary>
	/// The values run from 0 to 4 in this order; PopupQuestContent compares rows and popups against
	/// them.
	/// </summary>
	public enum QUEST_STATE : int
	{
		READY = 0,
		ING,
		NEXT,
		CLEAR,
		COMPLETE
	}

	public SimpleSprite		m_progress;
	public PackedSprite		m_Line;
	public GameObject		m_QuestTitle;
	public SpriteText		m_Level;
	public GameObject		m_Number;
	public SimpleSprite		m_ssRewardIcon;

	public int				m_nTargetGainCount;
	public PackedSprite		m_disableBG;

	bool					m_bDisable = false;
	
	public QUEST_STATE		m_state = QUEST_STATE.ING;

	/// <summary>
	/// The disabled background is hidden unless the state is NEXT or READY. SetDisable overrides
	/// that, shows the background and hides the rest of the row.
	/// </summary>
	void Start()
	{
		if( null != m_disableBG )
		{
			if( QUEST_STATE.NEXT != m_state && QUEST_STATE.READY != m_state )
			{
				m_disableBG.Hide( true );
			}

			if( true == m_bDisable )
			{
				m_disableBG.Hide( false );
				HideAll();
			}
		}
	}

	public void SetItemData(int nLevel, QUEST_STATE state, string strQuestTitle, int nTargetGainCount)
	{
		m_Level.Text = nLevel.ToString();
		
		m_Line.Hide(true);
		
		m_ssRewardIcon.Hide(true);
		
		m_state = state;
		
		if (state == QUEST_STATE.CLEAR || state == QUEST_STATE.COMPLETE)
		{
			CUtility.SetTexture(m_progress, "finish");
			m_QuestTitle.GetComponent<SpriteText>().Unclip();
			m_QuestTitle.GetComponent<SpriteText>().Text = strQuestTitle;
			
			m_ssRewardIcon.Hide(false);
			m_Number.transform.localPosition = new Vector3(m_Number.transform.localPosition.x, m_Number.transform.localPosition.y, 10000.0f);
			
			m_Line.Hide(false);
			m_Line.width = m_QuestTitle.renderer.bounds.size.x + 5.0f;
			
			if (m_QuestTitle.renderer.bounds.size.y > 40.0f)
			{
				CUtility.SetLocalYPosition(m_Line.gameObject, -23.58119f);
			}
			
			m_Line.CalcSize();
			
			if (state == QUEST_STATE.CLEAR)
			{
				CUtility.SetTexture(m_ssRewardIcon, "ItemYes");
			}
			else
			{
				CUtility.SetTexture(m_ssRewardIcon, "ItemNo");
			}
		}
		else if (state == QUEST_STATE.ING)
		{
			CUtility.SetTexture(m_progress, "ing");
			m_QuestTitle.GetComponent<SpriteText>().Text = strQuestTitle;
		}
		else if (state == QUEST_STATE.NEXT || state == QUEST_STATE.READY)
		{
			CUtility.SetTexture(m_progress, "next");
			m_QuestTitle.GetComponent<SpriteText>().Text = strQuestTitle;
		}
		
		m_nTargetGainCount = nTargetGainCount;
	}

	/// <summary>
	/// Hides every element and pushes the number out of view at z 10000.
	/// </summary>
	void HideAll()
	{
		m_progress.Hide( true );
		m_Line.Hide( true );
		m_QuestTitle.GetComponent<SpriteText>().Hide( true );
		m_Level.Hide( true );
		m_ssRewardIcon.Hide( true );
		m_Number.transform.localPosition = new Vector3(m_Number.transform.localPosition.x, m_Number.transform.localPosition.y, 10000.0f);
		
	}

	/// <summary>
	/// Must be called before Start, which is the only place the flag is read.
	/// </summary>
	public void SetDisable()
	{
		m_bDisable = true;
	}

	public void ReleaseHandler()
	{
		m_progress = null;
		m_Line = null;
		m_QuestTitle = null;
		m_Level = null;
		m_Number = null;
		m_ssRewardIcon = null;
		
		m_disableBG = null;
	}
}

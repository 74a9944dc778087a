/*
 * Drives one row in a competition list, either an upcoming or current competition or a finished
 * one with results. The owner calls SetItemDataInfo or SetItemDataResult. Each stores the data,
 * writes the dates, shortened title and minimum level, and then picks which button stays in
 * CheckButtonState. The button handlers reach the CCompetitionList component on the stored parent
 * and ask it to open the details or results view, first setting its popup's
 * m_bCurrentCompetitionInfo flag. While the network is disconnected, the row passes null instead
 * of its data.
 */
using UnityEngine;

public class CompetitionListItem : MonoBehaviour {

	public UIButtonExt		m_btnDetail = null;
	public UIButtonExt		m_btnJoin = null;

	public SpriteText 		m_StartDate = null;
	public SpriteText 		m_EndDate = null;
	public SpriteText		m_purpose = null;
	public SpriteText		m_Level = null;

	bool					m_bCurrentComeptition = false;

	Transform				m_parent = null;
	Camera					m_camera = null;
	
	_FISHING_FishingCompetitionMastInfo			m_competitionMastInfo = null;
	_FISHING_CompetitionResult_RankInfo			m_resultInfo = null;

	/// <summary>
	/// Selects results mode; when true, Details opens the results view and Join is moved away.
	/// </summary>
	bool		m_bResult = true;
	/// <summary>
	/// Titles longer than this many characters are cut and given "...": a 30-character title
	/// becomes its first 21 characters plus "...", 24 characters in all.
	/// </summary>
	int			m_nLimitTitleLength = 21;

	void Start () {
	
	}

	void OnBtnDetail() {
		// Both branches mark the popup as not showing the current competition; only the Join
		// button sets that flag to true.
		if( m_bResult == true ) {
			m_parent.GetComponent<CCompetitionList>().m_popCompetition.m_bCurrentCompetitionInfo = false;
			ShowCompetitionResult();
		} else {
			m_parent.GetComponent<CCompetitionList>().m_popCompetition.m_bCurrentCompetitionInfo = false;
			ShowCompetitionInfo();
		}
	}

	void OnBtnJoin() {
		m_parent.GetComponent<CCompetitionList>().m_popCompetition.m_bCurrentCompetitionInfo = true;
		ShowCompetitionInfo();
	}

	public void ReleaseHandler() {
		m_btnDetail = null;
		m_btnJoin = null;
		m_StartDate = null;
		m_EndDate = null;
		m_purpose = null;
	}

	/// <param name="parent">Parent.</param>
	/// <param name="cam">Cam.</param>
	/// <param name="bResult">If set to <c>true</c> b result.</param>
	/// <param name="bCurrentCompetition">If set to <c>true</c> b current competition.</param>
	/// <param name="competitionMastInfo">Competition mast info.</param>
	public void SetItemDataInfo(Transform parent, Camera cam, bool bResult, bool bCurrentCompetition,
	                            _FISHING_FishingCompetitionMastInfo competitionMastInfo )
	{

		// The parent is stored even when the data is null, so button presses can still reach
		// CCompetitionList; the texts and buttons then stay as the prefab set them.
		m_parent = parent;
		
		if( competitionMastInfo == null ) {
			return;
		}

		m_camera = cam;
		m_bResult = bResult;
		m_bCurrentComeptition = bCurrentCompetition;
		m_competitionMastInfo = competitionMastInfo;

		Color	colorStartColor = new Color(0x09/255.0f, 0x73/255.0f, 0xA7/255.0f);
		Color	colorEndColor = new Color(0x19/255.0f, 0x96/255.0f, 0xCE/255.0f);

		// Each date is written as its day part after the first color and its time part after the
		// second, joined by a space.
		m_StartDate.Text = colorStartColor + CommonClass.GetTextDayFromDateTime(competitionMastInfo.llCompetitionDate)
						+ " " + colorEndColor + CommonClass.GetTextTimeFromDateTime(competitionMastInfo.llCompetitionDate);

		m_EndDate.Text = colorStartColor + CommonClass.GetTextDayFromDateTime(competitionMastInfo.llCompetitionResultDate)
						+ " " + colorEndColor + CommonClass.GetTextTimeFromDateTime(competitionMastInfo.llCompetitionResultDate);

		string strTitle = competitionMastInfo.strCompetitionTitle;
		if( strTitle.Length > m_nLimitTitleLength ) {
			strTitle = strTitle.Substring( 0, m_nLimitTitleLength ) + "...";
		}

		m_purpose.Text = strTitle;
		m_Level.Text = "From Lv. " + competitionMastInfo.nMinLevel.ToString();

		CheckButtonState();
	}

	/// <summary>
	/// Sets the item data result.
	/// </summary>
	/// <param name="parent">Parent.</param>
	/// <param name="cam">Cam.</param>
	/// <param name="bResult">If set to <c>true</c> b result.</param>
	/// <param name="resultInfo">Result info.</param>
	public void SetItemDataResult(Transform parent, Camera cam, bool bResult, 
	                              _FISHING_CompetitionResult_RankInfo resultInfo )
	{
		m_camera = cam;
		m_parent = parent;
		m_bResult = bResult;

		if( resultInfo == null ) {
			return;
		}

		m_resultInfo = resultInfo;

		Color	colorStartColor = new Color(0x09/255.0f, 0x73/255.0f, 0xA7/255.0f);
		Color	colorEndColor = new Color(0x19/255.0f, 0x96/255.0f, 0xCE/255.0f);

		// A result record carries only a competition id, so the master entry is found by a linear
		// search of the loaded competition list, and the first match wins.
		foreach( _FISHING_FishingCompetitionMastInfo mastInfo in CompetitionData.m_competitionMapInfo.competitionMastInfo )
		{
			if( resultInfo.nCompetitionID == mastInfo.nCompetitionID ) {
				m_competitionMastInfo = mastInfo;
				break;
			}
		}
		// With no match and no entry stored earlier, the row keeps its prefab texts and no button
		// is moved.
		if( m_competitionMastInfo == null ) {
			return;
		}

		m_StartDate.Text = colorStartColor + CommonClass.GetTextDayFromDateTime(m_competitionMastInfo.llCompetitionDate)
			+ " " + colorEndColor + CommonClass.GetTextTimeFromDateTime(m_competitionMastInfo.llCompetitionDate);
		
		m_EndDate.Text = colorStartColor + CommonClass.GetTextDayFromDateTime(m_competitionMastInfo.llCompetitionResultDate)
			+ " " + colorEndColor + CommonClass.GetTextTimeFromDateTime(m_competitionMastInfo.llCompetitionResultDate);

		string strTitle = m_competitionMastInfo.strCompetitionTitle;
		if( strTitle.Length > m_nLimitTitleLength ) {
			strTitle = strTitle.Substring( 0, m_nLimitTitleLength ) + "...";
		}
		
		m_purpose.Text = strTitle;
		m_Level.Text = "From Lv. " + m_competitionMastInfo.nMinLevel.ToString();

		CheckButtonState();
	}

	void ShowCompetitionInfo() {
		// When disconnected, null data is passed with the current flag forced to true, leaving the
		// list to handle the missing data.
		if( NetFish.instance.IsDisconnected() == true ) {
			m_parent.GetComponent<CCompetitionList>().ShowCompeitionInfo(null, true);
		} else {
			m_parent.GetComponent<CCompetitionList>().ShowCompeitionInfo(m_competitionMastInfo, m_bCurrentComeptition);
		}
	}

	void ShowCompetitionResult() {
		if( NetFish.instance.IsDisconnected() == true ) {
			m_parent.GetComponent<CCompetitionList>().ShowCompetitionResult(null);
		} else {
			m_parent.GetComponent<CCompetitionList>().ShowCompetitionResult(m_resultInfo);
		}
	}

	/// <summary>
	/// Checks the state of the button.
	/// </summary>
	void CheckButtonState() {

		if( m_bResult == true ) {
			m_btnDetail.spriteText.Text = "Results";
			// Moving to (0, 0, 10000) resets x and y as well as pushing the button away on z.
			m_btnJoin.transform.localPosition = new Vector3( 0.0f, 0.0f, 10000.0f);
		}
		else {
			m_btnDetail.spriteText.Text = "Details";

			// A non-result row keeps one button: Join for the current competition, Details for any
			// other.
			if( m_bCurrentComeptition ) {
				m_btnDetail.transform.localPosition = new Vector3( 0.0f, 0.0f, 10000.0f);
			}
			else {
				m_btnJoin.transform.localPosition = new Vector3( 0.0f, 0.0f, 10000.0f);
			}
		}
	}
}

/*
 * Shows a singleton popup that explains the rules of one competition type. GetInstance
 * instantiates the prefab once. SetRule then parents it, adds a dimming curtain when a camera is
 * given, and writes the title and rule text for types 1 to 4. Closing runs DelInstance, which
 * destroys the popup and clears the static reference, so the next GetInstance builds a new one.
 */
using UnityEngine;

public class CompetitionRule : MonoBehaviourEx {

	public SpriteText m_stTitle = null;
	public SpriteText m_stRule = null;

	protected static CompetitionRule m_instance = null;

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>The instance.</returns>
	public static CompetitionRule GetInstance() {
		// Instantiates the prefab only while no instance is stored; otherwise the existing popup
		// is returned.
		if( null == m_instance ) {
			m_instance = CUtility.Instantiate<CompetitionRule>("Prefab/Popup/Popup Competition Rule");
		}
		
		return m_instance;
	}

	/// <summary>
	/// Dels the instance.
	/// </summary>
	public static void DelInstance() {
		if( null != m_instance ) {
			m_instance.Destroy();
			m_instance = null;
		}
		else {
		}
	}
	
	/// <summary>
	/// Determines whether this instance is exist.
	/// </summary>
	/// <returns><c>true</c> if this instance is exist; otherwise, <c>false</c>.</returns>
	public static bool IsExist() {
		if( m_instance != null ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Destroy this instance.
	/// </summary>
	public virtual void Destroy()
	{
		// The gameObject argument selects Unity's static Object.Destroy overload, not this
		// parameterless method, so the call does not recurse.
		Destroy(gameObject);
	}

	void Start () {
		// If SetRule is called right after GetInstance, Start runs later, so this position applies
		// under the parent set there: at its origin, offset -100 on local z.
		transform.localPosition = new Vector3(0.0f, 0.0f, -100.0f);
	}

	/// <param name="parent">Parent.</param>
	/// <param name="cam">Cam.</param>
	/// <param name="nCompetitionType">N competition type.</param>
	public void SetRule(Transform parent, Camera cam, int nCompetitionType) {
		transform.parent = parent;

		// The curtain dims the background at 40% alpha; without a camera, no curtain is made.
		if( cam != null ) {
			Curtain spr = Curtain.Create(cam, transform, 1.0f);
			spr.SetAlpha(0.4f);
		}

		string strRule = string.Empty;

		// Bracketed color tags highlight key words and switch back to the body color. A type
		// outside 1 to 4 leaves the title as the prefab set it and the rule text empty.
		if( nCompetitionType == 2 ) {
			m_stTitle.Text = "Big Fish Contest";
			strRule = "One fish is chosen before the contest begins.\nThe objective is to catch the [#FF6C00]biggest[#565656] fish of that kind\nduring the contest.\nParticipation may be limited by level.";
			strRule += "\n\nIf two or more players achieve the same record,\nthey will be ranked according to the [#FF6C00]latest catch[#565656].";
		} else if( nCompetitionType == 3 ) {
			m_stTitle.Text = "Most Fish Contest";
			strRule = "One fish is chosen before the contest begins.\nThe objective is to catch the [#FF6C00]most fish[#565656] of that kind\nduring the contest.\nParticipation may be limited by level.";
			strRule += "\n\nIf two or more players achieve the same record,\nthey will be ranked according to the [#FF6C00]earliest catch[#565656].";
		} else if( nCompetitionType == 1 ) {
			m_stTitle.Text = "Rare Fish Contest";
			strRule = "There is a set number of fish available in the contest,\nincluding [#FF6C00]one rare specimen[#565656].\n[#FF6C00]If this fish is caught,\nthe number of fish will reset[#565656] and the contest will continue.\nThis happens each time the rare fish is caught until the contest is over.";
			strRule += "\n\nIf two or more players achieve the same record,\nthey will be ranked according to the [#FF6C00]earliest catch[#565656].";
		} else if( nCompetitionType == 4 ) {
			m_stTitle.Text = "Island Scramble Contest";
			strRule = "One fish is chosen before the contest begins.\nThe objective is to catch the biggest fish of that kind during the contest.\nParticipation may be limited by level.\n[#FF6C00]The winner[#565656] will receive complementary tickets\nto all other contests until the next Island Scramble.\nTickets can be found in the [#FF6C00]Tickets[#565656] tab of [#FF6C00]My Bag[#565656].";
			strRule += "\n\nIf two or more players achieve the same record,\nthey will be ranked according to the [#FF6C00]latest catch[#565656].";
		}

		m_stRule.Text = strRule;
	}

	void OnBtnX() {
		// Closing goes through DelInstance, so the static reference is cleared along with the
		// object.
		DelInstance();
	}
}

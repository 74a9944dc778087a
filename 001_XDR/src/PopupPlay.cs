/*
 * Dialog shown during play, used once at a time. It reports a full keepnet, a failed catch with a
 * hint for its cause, or a pause. KEEPNET shows only OK; every FAIL variant and PAUSE show the
 * Main, Start Game and World Map row. All four buttons call methods on the MonoBehaviourEx given
 * to ShowModal, not on the popup, so the caller handles the choice.
 */
using UnityEngine;

public class PopupPlay : Popup {

	///////////////////////////////////////////////////////////////////////////
	// constant

	public enum TYPE {KEEPNET, FAIL, FAIL_TENSION_HIGH, FAIL_TENSION_LOW, FAIL_DISTANCE, FAIL_CHANCE, PAUSE};

	///////////////////////////////////////////////////////////////////////////
	// member

	public UIButtonTextEx				m_ok;
	public UIButtonTextEx				m_main;
	public UIButtonTextEx				m_game;
	public UIButtonTextEx				m_world;
	public SpriteText					m_title;
	public SpriteText					m_comment;
	
	///////////////////////////////////////////////////////////////////////////
	// operator

	///////////////////////////////////////////////////////////////////////////
	// instance

	protected static PopupPlay m_instance = null;
	
	/// <summary>
	/// Builds the popup from the prefab on the first call and reuses it until DelInstance clears
	/// the static reference.
	/// </summary>
	public static PopupPlay GetInstance() {
		if(null == m_instance) {
			m_instance = CUtility.Instantiate<PopupPlay>("Prefab/Popup/Popup Play");
		} else {}
		return m_instance;
	}

	public static void DelInstance() {
		if(null != m_instance) {
			m_instance.Destroy();
			m_instance = null;
		} else {}
	}
	
	///////////////////////////////////////////////////////////////////////////
	// function

	public override void Start() {
		base.Start();

		m_ok.m_text.Text = "OK";
		m_game.m_text.Text = "Start Game";
		
		// In competition mode (non-zero type), Main loses its label, World Map is hidden, and Main
		// and Start Game move to x -120 and +120, keeping their y and z, so they share the row.
		if(GameState.m_nCompetitionType != 0) {
			m_main.m_text.Text = string.Empty;
			m_world.Hide(true);
			m_main.transform.localPosition = new Vector3(-120.0f, m_main.transform.localPosition.y, m_main.transform.localPosition.z);
			m_game.transform.localPosition = new Vector3(120.0f, m_game.transform.localPosition.y, m_game.transform.localPosition.z);
		} else {
			m_main.m_text.Text = "Main";
			m_world.m_text.Text = "World Map";
		}
	}

	/// <summary>
	/// True leaves OK as the only button; false hides OK and shows the other three.
	/// </summary>
	protected void ShowOKButton(bool ok) {
		if(ok) {
			m_ok.Hide(false);
			m_main.Hide(true);
			m_game.Hide(true);
			m_world.Hide(true);
		} else {
			m_ok.Hide(true);
			m_main.Hide(false);
			m_game.Hide(false);
			m_world.Hide(false);
		}
	}

	/// <summary>
	/// The popup is parented to the caller, and the caller receives the button calls. A type not
	/// listed here leaves the title and comment unchanged.
	/// </summary>
	public void ShowModal(Camera cam, MonoBehaviourEx mono, UIGroup ui, PopupPlay.TYPE type) {
		base.ShowModal(ui, cam);
		transform.parent = mono.transform;

		m_ok.scriptWithMethodToInvoke = mono;
		m_main.scriptWithMethodToInvoke = mono;
		m_game.scriptWithMethodToInvoke = mono;
		m_world.scriptWithMethodToInvoke = mono;
		
		// Only the keepnet message offers a lone OK, since the player just has to clear the net.
		if(TYPE.KEEPNET == type) {
			m_title.Text = "Your keepnet is full.";
			m_comment.Text = "You cannot store any more fish.\nLet some fish go\nor sell them.";
			
			ShowOKButton(true);
		} else if(TYPE.FAIL == type) {
			m_title.Text = "Failed to catch the fish.";
			m_comment.Text = "Let's go over what went wrong.";
			ShowOKButton(false);
		} else if(TYPE.FAIL_TENSION_HIGH == type){
			m_title.Text = "Failed to catch the fish.";
			m_comment.Text = "The tension was too much for your line,\nso it snapped!\nRemember: the stronger the line you have,\nthe less likely it is to snap.";
			ShowOKButton(false);
		} else if(TYPE.FAIL_TENSION_LOW == type){
			m_title.Text = "Failed to catch the fish.";
			m_comment.Text = "There was too much slack in the line,\nand the fish slipped off the hook.\nTry to keep the tension from going too low or too high while reeling.";
			ShowOKButton(false);
		} else if(TYPE.FAIL_DISTANCE == type){
			m_title.Text = "Failed to catch the fish.";
			m_comment.Text = "If you're having trouble reeling in a fish,\ntry changing to a bigger or faster reel.";
			ShowOKButton(false);
		} else if(TYPE.FAIL_CHANCE == type){
			m_title.Text = "Failed to catch the fish.";
			m_comment.Text = "A sudden burst of strength almost snapped your fishing rod!\nIf you use a longer fishing rod or line,\nit will be easier to catch big fish.";
			ShowOKButton(false);
		} else if(type == PopupPlay.TYPE.PAUSE) {
			// Pause reuses the navigation row and shows a tip about when to strike.
			m_title.Text = "Pause";
			m_comment.Text = "Make sure to wait until your float is entirely immersed in the water to strike!";
			ShowOKButton(false);
		} else {}
	}
}

/*
 * Shows one note in one of three looks and hides it again after a set lifetime. Show records the
 * kind, switches on only the child objects for that kind, plays the In animation for normal and
 * miss-bonus notes, and restarts the life timer. Show with false plays the Out animation of the
 * kind passed in and stops the timer. Each frame, once the timer reports it has triggered, Update
 * asks the GUI manager's target UI to hide this note by m_nIndex.
 */
using UnityEngine;

public class Note : MonoBehaviour
{
    /// <summary>
    /// Index under which the target UI hides this note when its life timer fires.
    /// </summary>
    public int m_nIndex = 0;
    public eNoteKind m_kind;

    public GameObject m_normal;
    public GameObject m_missBonus;
    public GameObject m_life;

    public GameObject m_blackHoleNote;
    public GameObject m_blackHoleIcon;

    /// <summary>
    /// Value handed to m_timerLife.Start on every show, so each appearance gets the same lifetime.
    /// </summary>
    private float m_defaultLifeTime = 10;
    public CElapse m_timerLife = new CElapse();

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        if (m_timerLife.IsActive() == true)
        {
            if (m_timerLife.IsTriggered() == true)
            {
                GUIManager.GetInstance().m_targetUI.HideNote(m_nIndex, true);
            }
        }
    }

    public void Show(bool isShow, eNoteKind kind)
    {
        m_kind = kind;

        if (isShow == true)
        {
            if (kind == eNoteKind.eNormal)
            {
                m_blackHoleNote.active = false;
                m_blackHoleIcon.gameObject.SetActiveRecursively(false);
                m_missBonus.active = false;
                m_life.active = false;
                m_normal.active = true;
                InOutIdle inoutidle = m_normal.GetComponent<InOutIdle>();
                inoutidle.In();
            }
            else if (kind == eNoteKind.eMissBonus)
            {
                m_blackHoleNote.active = false;
                m_blackHoleIcon.gameObject.SetActiveRecursively(false);
                m_normal.active = false;
                m_missBonus.active = true;
                // The miss-bonus look also switches on m_life, which the other two kinds switch
                // off.
                m_life.active = true;
                InOutIdle inoutidle = m_missBonus.GetComponent<InOutIdle>();
                inoutidle.In();
            }
            else if (kind == eNoteKind.eBlackhole)
            {
                m_missBonus.active = false;
                m_life.active = false;
                m_normal.active = false;
                m_blackHoleNote.active = true;
                m_blackHoleIcon.gameObject.SetActiveRecursively(true);
            }

            // Stops any running timer first and then starts it anew, so re-showing a note that is
            // already visible gives it the full lifetime again.
            if (m_timerLife.IsActive() == true)
            {
                m_timerLife.Stop();
            }
            m_timerLife.Start(m_defaultLifeTime);
        }
        else
        {
            // The hide branch acts on the kind passed in, not an earlier one, since m_kind has
            // just been overwritten with it.
            if (kind == eNoteKind.eNormal)
            {
                InOutIdle inoutidle = m_normal.GetComponent<InOutIdle>();
                inoutidle.Out();
            }
            else if (kind == eNoteKind.eMissBonus)
            {
                InOutIdle inoutidle = m_missBonus.GetComponent<InOutIdle>();
                inoutidle.Out();
            }
            else if (kind == eNoteKind.eBlackhole)
            {
                InOutIdle inoutidle = m_blackHoleNote.GetComponent<InOutIdle>();
                inoutidle.Out();
            }

            if (m_timerLife.IsActive() == true)
            {
                m_timerLife.Stop();
            }
        }
    }
}

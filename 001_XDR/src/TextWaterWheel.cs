/*
 * Spins a wheel of text labels about its x axis. Each AddText writes the name into the next label
 * in turn and advances the target angle by one slot. Update eases the wheel toward that target,
 * and labels are dimmed by their distance back from the slot at the current rotation.
 */
using UnityEngine;

public class TextWaterWheel : MonoBehaviour
{
	public GameObject m_rolling;
	public SpriteText[] m_texts;

	private float m_curRotation = 0f;
	private float m_targetRotation = 0f;
	private int m_curTextIndex = -1;
	private float m_textAngle = 1f;

	/// <summary>
	/// Brightness for each step back from the top slot. Its 15 entries bound how many labels the
	/// loop can serve.
	/// </summary>
	private float[] m_textBrights = { 0.7f, 0.8f, 0.9f, 0.95f, 1.0f, 0.95f, 0.9f, 0.85f, 0.8f, 0.7f, 0.6f, 0.5f, 0.4f, 0.3f, 0.3f };

	private void Start()
	{
		m_textAngle = 360f / (float)m_texts.Length;
	}

	private void Update()
	{
		float diff = m_targetRotation - m_curRotation;
		if(1f < diff) {
			// Each frame moves by a fraction deltaTime*5 of the remaining gap, and stops once
			// within 1 degree.
			float delta = Mathf.Lerp(0f, diff, Time.deltaTime*5f);
			m_curRotation += delta;
			
			Vector3 rotateVector = Vector3.zero;
			rotateVector.x = m_curRotation;
			m_rolling.transform.localRotation = Quaternion.Euler(rotateVector);
		}
	}

	public void AddText(string name)
	{
		// Names are dropped while more than a full turn is still pending.
		if(360f < m_targetRotation - m_curRotation) return;

		m_curTextIndex++;
		if(m_curTextIndex >= m_texts.Length) {
			m_curTextIndex = 0;
		}
		
		SpriteText text = m_texts[m_curTextIndex];
		text.Text = name;

		m_targetRotation += m_textAngle;

		// Example: 10 labels give 36-degree slots. At 100 degrees the top slot is 2 and gets 0.7,
		// then 1 gets 0.8, 0 gets 0.9, and the index wraps so 9 gets 0.95.
		int topTextIndex = (int)((m_curRotation%360f) / m_textAngle);
		for(int i=0; i<m_texts.Length; ++i) {
			float cur = m_textBrights[i];
			Color curColor = new Color(cur, cur, cur);
			m_texts[topTextIndex].SetColor(curColor);

			topTextIndex--;
			if(0 > topTextIndex) {
				topTextIndex = m_texts.Length - 1;
			}
		}
	}
}

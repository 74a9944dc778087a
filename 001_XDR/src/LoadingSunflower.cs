/*
 * Each tick lights the next dot fully while every dot fades by m_alphaMount, down to m_minAlpha,
 * leaving a fading trail.
 */
using UnityEngine;
using System.Collections;

public class LoadingSunflower : MonoBehaviour {
	public PackedSprite[] m_dots;
	public float m_speed;
	public float m_minAlpha;
	public float m_alphaMount;

	private float[] m_alphas;
	private int m_curIndex;

	private void Awake() 
	{
		m_alphas = new float[m_dots.Length];
		for (int index = 0; index < m_alphas.Length; ++index)
		{
			m_alphas[index] = m_minAlpha;
		}
		StartCoroutine(Looping());
	}

	private IEnumerator Looping()
	{
		do 
		{
			m_alphas[m_curIndex] = 1;
			m_curIndex = (m_curIndex + 1) % m_dots.Length;
			DisplayDots();
			yield return new WaitForSeconds(m_speed);
		} while (true);
	}

	private void DisplayDots()
	{
		for (int index = 0; index < m_dots.Length; ++index)
		{
			float alpha = m_alphas[index];
			Color sfcolor = m_dots[index].color;
			sfcolor.a = alpha;
			m_dots[index].SetColor(sfcolor);
			// A dot is drawn before its alpha is lowered, so with m_alphaMount 0.25 and m_minAlpha
			// 0.2 a lit dot shows 1, 0.75, 0.5, 0.25, then 0.2.
			alpha -= m_alphaMount;
			if (m_minAlpha > alpha)
			{
				alpha = m_minAlpha;
			}
			m_alphas[index] = alpha;
		}
	}
}

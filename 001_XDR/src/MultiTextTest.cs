using UnityEngine;

/// <summary>
/// Test scene that lines three sprite texts up in a row through CUtility.AlignParam.
/// </summary>
public class MultiTextTest : MonoBehaviour
{
	public SpriteText m_textCenter = null;
	public SpriteText m_textRight = null;
	public SpriteText m_textLeft = null;
	
	// Use this for initialization
	void Start ()
	{
		// The object array alternates a spacing value and a text, and the centre text's position
		// is used as the start point.
		CUtility.AlignParam(m_textCenter.transform.position, CUtility.Anchor.RIGHT,
							new object[]{6.0f, m_textCenter,
										 6.0f, m_textRight,
							             6.0f, m_textLeft});
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
}

/*
 * Writes "Ver." plus the text of the "build" resource into this object's SpriteText, with trailing
 * newlines trimmed, when m_show is set.
 */
using UnityEngine;

public class DisplayVersion : MonoBehaviour {
	public bool m_show = true;

	private void Awake()
	{
		if (m_show == true)
		{
			SpriteText spriteText = GetComponent<SpriteText>();
			if (null != spriteText)
			{
				TextAsset version = (TextAsset)(Resources.Load("build"));
				if(null != version)
				{
					string strVersion = "Ver." + version.text;
					spriteText.Text = strVersion.TrimEnd(new char[] {'\n'});
				}
			}
		}
	}
}

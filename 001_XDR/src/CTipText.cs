/*
 * At Start, overwrites the SpriteText on this same object with a fixed three-line Korean message.
 */
using UnityEngine;

public class CTipText : MonoBehaviour
{
	public string m_strTip;


	// Use this for initialization
	void Start()
	{
		this.transform.GetComponent<SpriteText>().Text = "완료한 퀘스트 항목을 \r\n" +
												   "터치하면 보상을 \r\n" +
												   "받을 수 있습니다.";
	}
}

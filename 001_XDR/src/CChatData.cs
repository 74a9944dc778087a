/*
 * Per-row data that each chat list item carries for later lookup.
 */
using UnityEngine;

public class CChatData : MonoBehaviour 
{
	public int m_iSelectIndex;
	public long m_llMemberNo;
	public string m_strUserName;
	public string m_strData;

	// Use this for initialization
	void Start () 
	{
	
	}
}

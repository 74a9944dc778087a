/*
 * Shows a number of up to four digits with four digit sprites and hides leading zeros. The shown
 * digits are centred on x = -rate/2, where rate is the thousands sprite's width times m_spaceRate.
 */
using UnityEngine;

public class SpriteNumber : MonoBehaviour
{
	public GameObject m_pos;
	
	public PackedSprite m_num0001;
	public PackedSprite m_num0010;
	public PackedSprite m_num0100;
	public PackedSprite m_num1000;
	
	public float m_spaceRate = 0.7f;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void SetNumber(int num)
	{
		// A negative number leaves the display unchanged. A number of 10000 or more shows only its
		// last four digits.
		if(num < 0)
		{
			return;
		}
		
		int num1000 = (num%10000)/1000;
		int num100 = (num%1000)/100;
		int num10 = (num%100)/10;
		int num1 = (num%10);
		
		// pos holds the digit count and is set by the highest non-zero digit. Once it is set,
		// every lower digit is shown, zeros included.
		int pos = 0;
		Vector3 setPos;
		
		float rate = m_num1000.width * m_spaceRate;
		
		if(num1000 > 0)
		{
			pos = 4;
		
			m_num1000.Hide(false);
			CUtility.SetFrame(m_num1000, num1000);
			setPos = Vector3.zero;
			setPos.x -= rate * 2;
			m_num1000.transform.localPosition = setPos;
		}
		else
		{
			m_num1000.Hide(true);
		}
		
		
		if(num100 > 0 || pos != 0)
		{
			if( pos == 0 )
			{
				pos = 3;
			}
			m_num0100.Hide(false);
			CUtility.SetFrame(m_num0100, num100);
			setPos = Vector3.zero;
			if(pos == 4)
			{
				setPos.x -= rate * 1;
			}
			else if(pos == 3)
			{
				setPos.x -= rate * 1.5f;
			}
			m_num0100.transform.localPosition = setPos;
		}
		else
		{
			m_num0100.Hide(true);
		}
		
		if(num10 > 0 || pos != 0)
		{
			if( pos == 0 )
			{
				pos = 2; 
			}
			m_num0010.Hide(false);
			CUtility.SetFrame(m_num0010, num10);
			setPos = Vector3.zero;
			if(pos == 3)
			{
				setPos.x -= rate * 0.5f;
			}
			else if(pos == 2)
			{
				setPos.x -= rate * 1;
			}
			m_num0010.transform.localPosition = setPos;
		}
		else
		{
			m_num0010.Hide(true);
		}

		// With rate 10, the number 305 gives pos 3 and digits at x = -15, -5 and +5. A single
		// digit such as 7 gives pos 1 and sits at x = -5.
		if( pos == 0 )
		{
			pos = 1; 
		}
		m_num0001.Hide(false);
		CUtility.SetFrame(m_num0001, num1);
		setPos = Vector3.zero;
		if(pos == 4)
		{
			setPos.x +=   rate * 1;
		}
		else if(pos == 3)
		{
			setPos.x +=   rate * 0.5f;
		}
		else if(pos == 1)
		{
			setPos.x -= rate * 0.5f;
		}
		m_num0001.transform.localPosition = setPos;
	}
}

/*
 * Pops a text object up by m_hightRaise units with iTween and hides it m_lifeTime seconds later.
 * Raise starts the move, and iTween calls OnCompleteRaise by name, which starts the life timer
 * that Update polls.
 */
using System.Collections;
using UnityEngine;

public class AnimationAttackText : MonoBehaviour
{
	public float m_hightRaise = 80.0f;
	public float m_timeRaise = 0.2f;
	
	public float m_lifeTime = 1.0f;
	
	private CElapse m_timerLife = new CElapse();
	
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(m_timerLife.IsActive())
		{
			if(m_timerLife.IsTriggered())
			{
				gameObject.SetActiveRecursively(false);
			}
		}
	}
	
	public void Raise()
	{
		// Clears any pending hide so that a repeated Raise is not cut short.
		m_timerLife.Stop();
		
		gameObject.SetActiveRecursively(true);
		
		Hashtable args = new Hashtable();
		
		args["time"] = m_timeRaise;
		
		args["easetype"] = "easeOutBack";
		
		args["oncomplete"] = "OnCompleteRaise";
		args["oncompletetarget"] = gameObject;
		
		Vector3 pos = gameObject.transform.position;
		
		pos.y += m_hightRaise;
		
		args["position"] = pos;
		
		iTween.MoveTo(gameObject, args);
	}
	
	void OnCompleteRaise()
	{
		m_timerLife.Stop();
		m_timerLife.Start(m_lifeTime);
		
		iTween.MoveBy(gameObject, new Vector3(0, 0, 10.0f), 1.0f);
	}
}

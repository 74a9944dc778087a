/*
 * Timer on Time.time: Start records the start, and IsTriggered reports once the interval has
 * passed while the timer is active. IsTriggered_Flag reports this only once until the next Start
 * or Reset.
 */
using UnityEngine;

public class CElapse
{
    protected int	m_ID;
	protected bool	m_active;
	protected bool	m_changed;
	protected float	m_interval;
	protected float	m_timeStart;
	
	public CElapse() {}
	
	public CElapse(int ID) 
	{	
		m_ID = ID;
	}
	
	public CElapse(int ID, float interval) 
	{	
		m_ID = ID;
		m_interval = interval;
	}
    public int ID
    {
        get { return m_ID; }
        set { m_ID = value; }
    }
    public void SetInterval(float interval)
	{
		m_interval = interval;
	}
	
	public float GetInterval()
	{
		return m_interval;
	}
	
	public void Start(float interval)
	{
		m_interval = interval;
		m_timeStart = Time.time;
		m_active = true;
		m_changed = false;
	}
	
	public void Start()
	{
		m_timeStart = Time.time;
		m_active = true;
		m_changed = false;
	}
	
	public void Stop()
	{
		m_timeStart = 0.0f;
		m_active = false;
		m_changed = false;
	}
	
	/// <summary>
	/// Restarts timing without changing the active state, so a stopped timer stays stopped.
	/// </summary>
	public void Reset()
	{
		m_timeStart = Time.time;
		m_changed = false;
	}
	
	public float GetTimeFromStart()
	{
		return Time.time - m_timeStart;
	}
	
	/// <summary>
	/// Example: started at 10 with interval 2, at 12.5 this returns 0.5 and GetTimeRemain returns
	/// -0.5.
	/// </summary>
	public float GetTimeFromTrigger()
	{
		return Time.time - (m_timeStart + m_interval);
	}
	
	public float GetTimeRemain()
	{
		return (m_timeStart + m_interval) - Time.time;
	}
	
	public bool IsActive()
	{
		return m_active;
	}
	
	//Methods
	public bool IsTriggered()
	{
		// True only strictly after the interval; a stopped timer never triggers.
		if(IsActive() && (m_timeStart + m_interval < Time.time)){
			return true;
		}
		
		return false;
	}
	
	public bool IsTriggered_Flag()
	{
		if(IsTriggered()){			
			if(m_changed == false){
				m_changed = true;
				return true;
			}			
		}
		
		return false;
	}
}

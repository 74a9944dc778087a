/*
 * Turns device tilt and acceleration into trigger events. Each frame Update reads
 * Input.acceleration, and when it detects a gesture it fills a single reused AccelatorTriggerEvent
 * with the current mode and passes it to every subscriber of m_EventHandler. SetMode chooses the
 * gesture and clears any half-detected one. After each trigger, a one-second cooldown skips
 * detection.
 */
using UnityEngine;

public class AccelatorTriggerEvent
{
	public eAccelTriggerMode mode;
	
	public AccelatorTriggerEvent()
	{
	}
	
	public void Set( eAccelTriggerMode triggerMode )
	{
		mode = triggerMode;
	}
};

public class AccelatorTrigger : MonoBehaviour
{
	public float	needForSpeedDown = -1.2f;
	public float	needForSpeedUpper = -2.2f;
	
	float 			timeNextTrigger;
	float			currentAngle;
	eAccelTriggerMode		currentMode;
	bool			isStartedTrigger;
	
	protected AccelatorTriggerEvent	m_accelTriggerResult = new AccelatorTriggerEvent();	
	public event AccelatorTriggerDelegate m_EventHandler;
	
	void Start ()
	{
	}

	void Update ()
	{
		// While cooling down, no input is read and currentAngle is not updated.
		if ( timeNextTrigger > 0f )
		{
			timeNextTrigger -= Time.deltaTime;
			return;
		}
	
		float vectorAngle = Mathf.Atan2( -Input.acceleration.z, -Input.acceleration.x );
		
		// In eDown, the gesture is armed only when the last frame's angle was below 0.3 rad, so
		// the device must first be held in that pose.
		if ( isStartedTrigger == false && currentMode == eAccelTriggerMode.eDown && currentAngle < 0.3f )
		{
			isStartedTrigger = true;
		}
		
		if ( currentMode == eAccelTriggerMode.eDown )
		{
			if( isStartedTrigger )
			{
				// Example: with the default of -1.2, a z reading of -1.5 fires here, but in the
				// other modes it would have to fall below -2.2.
				if ( Input.acceleration.z < needForSpeedDown )
				{
					timeNextTrigger = 1.0f;
					switchOn();
					isStartedTrigger = false;
				}
			}
		}
		else
		{
			if( Input.acceleration.z < needForSpeedUpper )
			{
				if ( vectorAngle <= 2f )
				{
					timeNextTrigger = 1.0f;
					switchOn();
				}
			}
		}
		
		currentAngle = vectorAngle;
		
		// Disarms an eDown gesture when the angle passes 1.4 rad without enough downward z, so the
		// starting pose must be taken again.
		if ( isStartedTrigger && currentMode == eAccelTriggerMode.eDown && vectorAngle > 1.4f )
		{
			if ( Input.acceleration.z > needForSpeedDown )
			{
				isStartedTrigger = false;
			}
		}
	}
	
	void switchOn()
	{
		m_accelTriggerResult.Set( currentMode );
		CallEventHandler( m_accelTriggerResult );
	}		
	
	void CallEventHandler( AccelatorTriggerEvent msg )
	{
		if ( m_EventHandler != null )
		{
			m_EventHandler( msg );
		}
	}

	public void SetMode( eAccelTriggerMode mode )
	{
		currentMode = mode;
		isStartedTrigger = false;
	}
}

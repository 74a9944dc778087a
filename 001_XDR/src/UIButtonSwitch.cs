using UnityEngine;

/// <summary>
/// On/off switch (e.g. an option): a tap flips the value, shows it as the "On" or "Off" state and
/// then calls the button's method, which reads the new value with GetValue.
/// </summary>
public class UIButtonSwitch : UIStateToggleBtn
{
	protected bool m_value = false;
	
	public bool GetValue()
	{
		return m_value;
	}
	
	public void SetValue(bool value)
	{
		m_value = value;
		SetToggleState(value ? "On" : "Off");
	}
	
	/// <summary>
	/// The switch keeps its value and takes no more taps.
	/// </summary>
	public void SetDisable()
	{
		controlIsEnabled = false;
	}
	
	public override void OnInput(ref POINTER_INFO ptr)
	{
		// The value flips before the base toggle calls the method; the shown state is then set from
		// the value, whatever state the base stepped to.
		bool flip = !deleted && m_controlIsEnabled && !IsHidden() && ptr.evt == whenToInvoke;
		if (flip)
		{
			m_value = !m_value;
		}
		
		base.OnInput(ref ptr);
		
		if (flip)
		{
			SetToggleState(m_value ? "On" : "Off");
		}
	}
}

/*
 * Two immediate-mode buttons switch input on the m_toggle control on and off through
 * controlIsEnabled; the remaining handlers, including the OnInputEx override, have empty bodies.
 */
using UnityEngine;

public class EZGUITest : MonoBehaviourEx
{
	public UIButton				m_button;
	public UIStateToggleBtnEx	m_toggle;
	public UIStateToggleBtn		m_toggle2;
	
    public void Awake()
    {
    }
    
    public void Start()
    {
	}
    
    public void Update()
    {
    }

	void Test()
	{
		try{}
		catch( System.Exception ){  }
	}
	
	public void OnGUI()
	{
		if( GUI.Button( new Rect( 20, 20, 100, 24 ), "Click1" ) )
		{
			m_toggle.controlIsEnabled = true;
		}
		if( GUI.Button( new Rect( 20, 50, 100, 24 ), "Click2" ) )
		{
			m_toggle.controlIsEnabled = false;
		}
	}

	void OnCheck()
	{
	}
	
	void OnHelp()
	{
	}
    
    public void OnDestroy()
    {
    }
    

    
    public override void OnInputEx( GameObject go )
    {
	}
    

}

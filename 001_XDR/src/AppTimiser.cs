/*
 * Calls the Java plugin's static appTimiser method once per process; the static flag stops later
 * instances of this behaviour from calling it again.
 */
using UnityEngine;

public class AppTimiser : MonoBehaviour
{
	public static bool m_isFirst = true;
	// Use this for initialization
	void Start ()
	{
		if(m_isFirst == true)
		{
			m_isFirst = false;
			AppTimiserGetTracker();
		}
	}
	
	public static void AppTimiserGetTracker()
	{
		AndroidJavaClass currentClass = new AndroidJavaClass( "com.mivanix.sfishing.SfishingPlugin" );
		if(null != currentClass)
		{	
            currentClass.CallStatic( "appTimiser" );
        }
	}
}

/*
 * Provides an exception hook that uploads the collected log over FTP under a timestamped file
 * name, plus a test screen whose Update() button dereferences a null GameObject and so throws a
 * NullReferenceException.
 */
using UnityEngine;
using System.Diagnostics;

public class ExceptionTest : MonoBehaviourEx
{
	/// <summary>
	/// Conditional on the symbol Debug: calls to these methods are compiled out unless that exact
	/// symbol is defined.
	/// </summary>
	[Conditional("Debug")]
	public static void ReadyExceptionHandle()
	{
	}
	
   	[Conditional("Debug")]
	public static void OnException( System.Exception e )
	{
        // The file name is ExceptionTest_ followed by a four-digit year and two-digit month and
        // day, an underscore, two-digit hour, minute and second, then .txt.
        string yearString	= System.DateTime.Now.Year.ToString("D4");
		string monthString	= System.DateTime.Now.Month.ToString("D2");
		string dayString	= System.DateTime.Now.Day.ToString("D2");
		string hourString	= System.DateTime.Now.Hour.ToString("D2");
		string minuteString	= System.DateTime.Now.Minute.ToString("D2");
		string secondString	= System.DateTime.Now.Second.ToString("D2");

        string date = yearString + monthString + dayString;
        string time = hourString + minuteString + secondString;
        string fileName = "ExceptionTest_" + date + "_" + time + ".txt";

        CFtp.m_address  = "203.0.113.10";
        CFtp.m_port     = 21.ToString();
        CFtp.m_id       = "anonymous";
        CFtp.m_pwd      = "tester@mail.example";

        // CLog.GetLog supplies the report text, which is uploaded with an empty first argument to
        // Upload.
        string reportTxt = CLog.GetLog();
        CFtp.Upload( string.Empty, fileName, reportTxt );
	}
	

    public void Start()
    {
   		SceneUtility.Start(null);
    }
	

    public void OnGUI()
    {
        if (GUI.Button(new Rect(200, 10, 120, 24), "OnGUI()"))
        {
		}
		if( GUI.Button( new Rect( 200, 40, 120, 24 ), "Update()" ) )
		{
            GameObject go = null;
            go.SetActive(false);
		}
    }

    public void Update()
    {
    }

    public override void OnInputEx( GameObject go )
    {
    }
}

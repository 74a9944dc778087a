/*
 * Converts a fixed integer through CUtility.GetDateTime and builds formatted strings for it under
 * ToLocalTime, ToUniversalTime and each DateTimeKind.
 */
using System;
using UnityEngine;

public class TimeTest : MonoBehaviour
{	
	public void Awake ()
	{
	}

	// Use this for initialization
	void Start ()
	{
		DateTime now     = CUtility.GetDateTime(1324029399);
		// The names are crossed: utcNow holds the local conversion and localNow the universal one,
		// so the "UtcNow" line shows the universal value.
		DateTime utcNow  = now.ToLocalTime();
		DateTime localNow= now.ToUniversalTime();
	
		DisplayNow("UtcNow: ..........", localNow);
		DisplayNow("Now: .............", utcNow);
		
		// SpecifyKind keeps the clock value and only relabels Kind, and Kind decides how Display's
		// conversions shift it. A Utc value shifts only under ToLocalTime and a Local value only
		// under ToUniversalTime. An Unspecified value is taken as UTC by ToLocalTime and as local
		// by ToUniversalTime.
		DateTime universal = DateTime.SpecifyKind(
	                     utcNow, DateTimeKind.Utc);
		Display("Utc: .............", universal);
		
		DateTime local = DateTime.SpecifyKind(
	                     utcNow, DateTimeKind.Local);
		Display("Local: ...........", local);

		DateTime unspecified = DateTime.SpecifyKind(
	                     utcNow, DateTimeKind.Unspecified);
		Display("Unspecified: .....", unspecified);
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}

	void OnGUI()
	{
	}

	/// <summary>
	/// Month and day have no leading zeros, the hour is 12-hour with two digits, and tt adds the
	/// AM/PM designator.
	/// </summary>
	public static string datePatt = @"M/d/yyyy hh:mm:ss tt";
   
	public static void Display(string title, DateTime inputDt)
	{
		DateTime dt = inputDt;
		string outStr = dt.ToString(datePatt);
		string outLine = String.Format("{0} {1}, Kind = {2}",
               title, outStr, dt.Kind);
	
		dt = inputDt.ToLocalTime();
		outStr = dt.ToString(datePatt);
		outLine = String.Format("  ToLocalTime:     {0}, Kind = {1}",
               outStr, dt.Kind);
		
		dt = inputDt.ToUniversalTime();
		outStr = dt.ToString(datePatt);
		outLine = String.Format("  ToUniversalTime: {0}, Kind = {1}",
               outStr, dt.Kind);
   }
   
	public static void DisplayNow(string title, DateTime inputDt)
	{
		string outStr = inputDt.ToString(datePatt);
		string outLine = String.Format("{0} {1}, Kind = {2}",
               title, outStr, inputDt.Kind);
   }
}

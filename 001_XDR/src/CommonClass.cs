/*
 * Converts between second counts and DateTime values and formats either one as text. Every
 * *FromDateTime formatter goes through FromUnixTime, which counts from 1970-01-01 08:00 instead of
 * midnight. GetCurrentTime counts from midnight, so its values read eight hours later in these
 * formatters. The duration helpers and GetCommaString work on plain numbers and do not use the
 * epoch.
 */
using UnityEngine;
using System;
using System.Globalization;

public class CommonClass
{
	/// <summary>
	/// The unix epoch.
	/// </summary>
	static DateTime UnixEpoch{
		// A new DateTime is built on each read. FromUnixTime(0) gives 1970-01-01 08:00, and
		// ToUnixTime of that value gives 0.
		get { return new DateTime(1970, 1, 1, 8, 0, 0); }
	}

	/// <summary>
	/// Froms the unix time.
	/// </summary>
	/// <returns>The unix time.</returns>
	/// <param name="unixTime">Unix time.</param>
	public static DateTime FromUnixTime(double unixTime) {
		return UnixEpoch.AddSeconds(unixTime);
	}

	/// <summary>
	/// Dates the time to unix time.
	/// </summary>
	/// <returns>The time to unix time.</returns>
	/// <param name="dateTime">Date time.</param>
	public static double ToUnixTime(DateTime dateTime) {
		return (dateTime - UnixEpoch).TotalSeconds;
	}
	
	/// <summary>
	/// Month, day and hour are not padded, and the minute is. For example, 3600 gives "1970/1/1
	/// 9:00".
	/// </summary>
	public	static string	GetTextFromDateTime( long  unixTime )
	{
		string	strValue = string.Empty;
	
		DateTime	dtTemp	= FromUnixTime( unixTime );
		
		strValue = dtTemp.Year.ToString() + "/" + dtTemp.Month.ToString() + "/" + dtTemp.Day.ToString() + " " + dtTemp.Hour.ToString() + ":" + dtTemp.Minute.ToString("D2");
	
		return	strValue;
	}
	
	public	static string	GetTextDateFromDateTime( long  unixTime )
	{
		string	strValue = string.Empty;

		DateTime	dtTemp	= FromUnixTime( unixTime );
		
		strValue = dtTemp.Year.ToString() + "/" + dtTemp.Month.ToString() + "/" + dtTemp.Day.ToString();
	
		return	strValue;
	}
	
	public	static string	GetTextDayFromDateTime( long  unixTime )
	{
		string	strValue = string.Empty;

		DateTime	dtTemp	= FromUnixTime( unixTime );
		
		strValue = dtTemp.Month.ToString() + "/" + dtTemp.Day.ToString();
	
		return	strValue;
	}
	
	public	static string	GetTextTimeFromDateTime( long  unixTime )
	{
		string	strValue = string.Empty;

		DateTime	dtTemp	= FromUnixTime( unixTime );
		
		strValue = dtTemp.Hour.ToString() + ":" + dtTemp.Minute.ToString("D2");
	
		return	strValue;
	}
	
	public static string GetTextDetailTimeFromDateTime( long  unixTime )
	{
		string	strValue = string.Empty;

		DateTime dtTemp	= FromUnixTime( unixTime );
		
		string sAMPM = string.Empty;
		// Hour 12 stays "PM 12", hour 13 becomes "PM 1", and hour 0 becomes "AM 0Hour(s)". Minutes
		// are added only when they are not zero.
		if( dtTemp.Hour > 11 )
		{
			sAMPM = "PM ";
			if( dtTemp.Hour == 12 )
				sAMPM += dtTemp.Hour.ToString();
			else
				sAMPM += (dtTemp.Hour - 12).ToString();
				
			sAMPM += "Hour(s)";
		}
		else
		{
			sAMPM = "AM ";
			sAMPM += dtTemp.Hour.ToString();
			
			sAMPM += "Hour(s)";
		}
		
		strValue = sAMPM;
		
		if( dtTemp.Minute != 0 )
			strValue = strValue + dtTemp.Minute.ToString("D2") + "Minute(s)";
		
		return	strValue;
	}

	// 0:05
	public	static string	GetTextDetailTime1FromDateTime( long  unixTime )
	{
		string	strValue = string.Empty;

		DateTime dtTemp	= FromUnixTime( unixTime );
		
		string sAMPM = string.Empty;
		// For example, 13:05 gives "PM 1:05" and 09:00 gives "AM 9:00", because zero minutes are
		// written as "00".
		if( dtTemp.Hour > 11 )
		{
			sAMPM = "PM ";
			if( dtTemp.Hour == 12 )
				sAMPM += dtTemp.Hour.ToString();
			else
				sAMPM += (dtTemp.Hour - 12).ToString();
				
			sAMPM += ":";
		}
		else
		{
			sAMPM = "AM ";
			sAMPM += dtTemp.Hour.ToString();
			
			sAMPM += ":";
		}
		
		strValue = sAMPM;
		
		if( dtTemp.Minute != 0 )
		{
			strValue = strValue + dtTemp.Minute.ToString("D2");
		}
		else
		{
			strValue += "00";
		}
	
		return	strValue;
	}
	
	public	static string	GetKoreanTextDayFromDateTime( long  unixTime )
	{
		string	strValue = string.Empty;

		DateTime dtTemp	= FromUnixTime( unixTime );

		strValue = dtTemp.Day.ToString("D2") + "Day(s) " + dtTemp.Month.ToString("D2") + "Month(s)";
	
		return	strValue;
	}
	
	/// <summary>
	/// Gets the eng text format from date time.
	/// </summary>
	/// <returns>The eng text format from date time.</returns>
	/// <param name="unixTime">Unix time.</param>
	public	static string	GetEngTextFormatFromDateTime( long  unixTime )
	{
		DateTime	dtTemp	= FromUnixTime( unixTime );
		CultureInfo culture = CultureInfo.InvariantCulture;
		// hh is a 12-hour clock without an AM/PM marker. For example, 13:05:09 on 1 Jan gives "1
		// Jan 01:05:09".
		string	strValue=dtTemp.ToString("d MMM hh:mm:ss",culture);
		return	strValue;
	}
	
	/// <summary>
	/// Gets the eng date from date time.
	/// </summary>
	/// <returns>The eng date from date time.</returns>
	/// <param name="unixTime">Unix time.</param>
	public	static string	GetEngDateFromDateTime( long  unixTime )
	{
		DateTime	dtTemp	= FromUnixTime( unixTime );
		CultureInfo culture = CultureInfo.InvariantCulture;
		string	strValue=dtTemp.ToString("d MMM yyyy",culture);
		return	strValue;
	}

	public	static string	GetTextSecondFromDateTime( long  unixTime )
	{
		string	strValue = string.Empty;

		DateTime	dtTemp	= FromUnixTime( unixTime );

		strValue = dtTemp.Hour.ToString("D2") + ":" + dtTemp.Minute.ToString("D2") + ":" + dtTemp.Second.ToString("D2");
	

		return	strValue;
	}
	
	public	static long		GetCurrentTime()
	{
		// The value is local time counted from a midnight epoch, as the server's set timers count
		// it; the text helpers read their values against the 08:00 epoch instead.
		return	(long)( DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds;
	}
	
	public	static string	GetCurrentTimeString()
	{
		// ToUnixTime subtracts the 08:00 epoch and the formatter adds it back, so the text is the
		// current local clock time.
		return	GetTextSecondFromDateTime( (long)ToUnixTime( DateTime.Now ) );
	}
	
	public	static string	GetStringFromllSecond( long   llDigit )
	{
		int			nTemp;
		string 		strValue = string.Empty;
		
		// Seconds are dropped. For example, 90061 splits into 1 day and a remainder of 3661,
		// giving "1Day(s) 1Hour(s) 1Minute(s)". Input under 60 gives an empty string.
		nTemp = (int)llDigit / (60 * 60 * 24);
		
		if( 0 != nTemp )
			strValue = nTemp.ToString() + "Day(s)";

		llDigit %= (60 * 60 * 24);
		
		if( 0 != llDigit )
		{
			nTemp = (int)llDigit / (60 * 60);
		
			if( 0 != nTemp )
			{
				if( strValue != string.Empty )
					strValue += " ";
				strValue += nTemp.ToString() + "Hour(s)";
			}	
				
			llDigit %= (60 * 60);
			
			if( 0 != llDigit )
			{
				nTemp = (int)llDigit / 60;
				
				if( 0 != nTemp )
				{
					if( strValue != string.Empty )
						strValue += " ";
					strValue += nTemp.ToString() + "Minute(s)";
				}
			}
		}	
		
		return	strValue;
	}
	
	public	static string	SecToDayHourString( long  sec )
	{
		TimeSpan	ts = TimeSpan.FromSeconds(sec);
		
		string	output = string.Empty;
		
		// Minutes and seconds are dropped. For example, 90000 gives "1Day(s) 1Hour(s)", and
		// anything under an hour gives "0Hour(s)".
		if(ts.Days > 0)
			output = output + (ts.Days).ToString() + "Day(s)";
		
		if(0 < ts.Hours)
		{
			if(	0 < output.Length )
				output += " ";
			
			output = output + (ts.Hours).ToString() + "Hour(s)";
		}

		if( 0 == output.Length )
			output = "0Hour(s)";
		
		return output;
	}	
	
	public	static string	SecToHourMinSecString( long  sec )
	{
		TimeSpan	ts = TimeSpan.FromSeconds(sec);
		
		string	output = string.Empty;
		
		// Total hours are truncated, not split into days, and are padded to two digits only below
		// 100. For example, 3725 gives "01:02:05" and 360000 gives "100:00:00".
		int nTemp = (int)ts.TotalHours;
		if( nTemp >= 100 )
		{
			output = nTemp.ToString("D") + ":" + ts.Minutes.ToString("D2") + ":" + ts.Seconds.ToString("D2");
		}
		else
		{
			output = nTemp.ToString("D2") + ":" + ts.Minutes.ToString("D2") + ":" + ts.Seconds.ToString("D2");
		}

		return output;
	}	


static public string GetCommaString( long llDigit )
	{
		string string_value = llDigit.ToString();
		
		if(string_value.Length > 3)
		{
			string string_reverse_value = string_value;
			string string_comma = "";
			string seperate_value = "";
			// Each pass moves the last three digits, with a leading comma, to the front of the
			// result. For example, 1234567 gives ",567", then ",234,567", and the leftover "1" is
			// prefixed to give "1,234,567".
			do
			{
				seperate_value = string_reverse_value.Substring(string_reverse_value.Length - 3);
				string_reverse_value = string_reverse_value.Substring(0, string_reverse_value.Length - 3);
				seperate_value = "," + seperate_value;
				string_comma = seperate_value + string_comma;
				if(string_reverse_value.Length < 4)
				{
					string_comma = string_reverse_value + string_comma;
					break;
				}
			}while(true);
			string_value = string_comma;
		}
		return string_value;
	}
}

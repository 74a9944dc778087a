/*
 * Static string shared across the program, initially empty.
 */
using UnityEngine;

public class KeepnetInfo
{
	public static string m_strPreviousScene = string.Empty;
}

/*
 * Throws an exception when a condition fails; calls compile away unless the CAssert symbol is
 * defined.
 */
using UnityEngine;
using System.Diagnostics;

public class CAssert
{	
	[Conditional("CAssert")]
	public static void Test(bool condition, string message)
	{
		if(!condition) {
			throw new System.Exception(message);
		}
	}
	
	[Conditional("CAssert")]
	public static void Test(bool condition) 
	{
		if(!condition) {
			throw new System.Exception();
		}
	}    
}

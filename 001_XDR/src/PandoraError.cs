/*
 * Decodes packed 32-bit error codes: the check method turns the high half into a category number,
 * the get method extracts the matching low-bit detail code, and any other prefix gives 0.
 */
using UnityEngine;
using XDR;


public class PandoraError
{
	public static int CheckPandoraError( int  nError )
	{
		if( ((nError & 0xFFFF0000)>>16) == 0x1000 )
		{
			// For example, 0x10003A01 masks to 0x10003000 and yields 3, and the get method would
			// return 0xA01 for it.
			if( (nError & 0xFFFFF000) == 0x10002000 )
				return 2;
			else if( (nError & 0xFFFFF000) == 0x10003000 )
				return 3;
			else if( (nError & 0xFFFFF000) == 0x10004000 )
				return 4;
			
			return 1;
			
		}
		else if( ((nError & 0xFFFF0000)>>16) == 0x1100 )
		{
			return 9;
		}
		
		return 0;
	}	
	
	public static int GetPandoraError( int nError )
	{
		if( ((nError & 0xFFFF0000)>>16) == 0x1000 )
		{
			return (nError & 0x00000fff) ;			
		}
		else if( ((nError & 0xFFFF0000)>>16) == 0x1100 )
		{
			return (nError & 0x0000ffff) ;
			
		}
		
		return 0;
	}
	
}

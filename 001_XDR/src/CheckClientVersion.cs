/*
 * Returns true when the client version with "v" prepended has a SHA-1 hash whose lowercase hex
 * form matches three stored integers at fixed places. The 40 hex characters at offsets 5, 11 and
 * 17 are read as three six-digit base-16 numbers. Any single mismatch returns false.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public class CheckClientVersion
{
	public static bool Check()
	{
		int ci151 						= 4062281;
		int ci152 						= 11689739;
		int ci153 						= 7922420;
		string	strClientVersion		= "v"+ Caramel.instance.controller._clientVersion;
		System.Security.Cryptography.SHA1 	sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
		System.Text.ASCIIEncoding 			enc = new System.Text.ASCIIEncoding();
		
		
		byte[] orgStr = enc.GetBytes(strClientVersion);
		sha1.ComputeHash (orgStr);
		       
       	StringBuilder hashValue = new StringBuilder();
       
       	Array.ForEach(sha1.Hash, b => hashValue.Append(b.ToString("X2")));
       	
       	
       	string		strValue = Convert.ToString(hashValue).ToLower();
       	
       	int	nStart		= 0;
       	int n1;
       	int n2;
       	int n3;
       		
       	// A SHA-1 hash always gives 20 bytes, which is 40 hex characters, so this length test
       	// always passes.
       	if( nStart + 24 < strValue.Length )
       	{
       		n1 = Convert.ToInt32( strValue.Substring( nStart + 5, 6 ), 16 );
       		n2 = Convert.ToInt32( strValue.Substring( nStart + 11, 6 ), 16 );
       		n3 = Convert.ToInt32( strValue.Substring( nStart + 17, 6 ), 16 );
       		
       		if( ci151 == n1 && ci152 == n2 && ci153 == n3 )
       		{
       			return true;
       		}
       	}
       	
		return false;
	}
}

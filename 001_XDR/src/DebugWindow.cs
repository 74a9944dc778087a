/*
 * Holds debug settings as public fields with default values and has no behaviour of its own. For
 * each of the hair, upper, lower, str and float entries it keeps a file name plus payment, usage,
 * number and item id strings, and hair also has a material file name. It also keeps two animation
 * names, an item id to decode, and a fishery name.
 */
using UnityEngine;

public class DebugWindow 
{
	public bool isResource = true;
	
	public string hairFileName = "M_Hair_002";
	public string hairFileNameMat = "F_Hair_001_0";
	
	public string hairPayment = "1";
	public string hairUsage = "1";
	public string hairNumber = "1";
	/// <summary>
	/// Item ids start empty, while payment, usage and number default to "1".
	/// </summary>
	public string hairItemID = string.Empty;

	public string upperFileName = "M_Upper_008";
	
	public string upperPayment = "1";
	public string upperUsage = "1";
	public string upperNumber = "1";
	public string upperItemID = string.Empty;
	
	public string lowerFileName = "M_Lower_008";
	
	public string lowerPayment = "1";
	public string lowerUsage = "1";
	public string lowerNumber = "1";
	public string lowerItemID = string.Empty;
	
	public string strFileName = "U_RodNormal_001";
	public string strPayment = "1";
	public string strUsage = "1";
	public string strNumber = "1";
	public string strItemID = string.Empty;
	
	public string floatFileName = "U_FloatNormal_001";
	public string floatPayment = "1";
	public string floatUsage = "1";
	public string floatNumber = "1";
	public string floatItemID = string.Empty;
	
	public string strCharAni = "landingfail_strong";
	public string strRodAni = "idle_type1";
	
	public string strDecodeItemID = string.Empty;
	
	public string strFishery = "NewCaledoniaA";
}

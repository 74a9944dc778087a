/// <summary>
/// FishAI.sizeGrade, as FishAI.SetSizeGrade scales the fish: 0 small, 1 middle, anything else big.
/// </summary>
public enum eFishSizeGrade
{
	eSmall	= 0,
	eMid	= 1,
	eBig	= 2,
}

/// <summary>
/// Error results of CYLERIX_FISHING_MoveFromFishTankToAquariumToC (field nResult); 0 is success.
/// Like the other replies' own error codes, they start at 100.
/// </summary>
public enum CYLERIX_SubResultCode
{
	AQUARIUM_IS_FULL				= 100,
	ALREADY_EXIST_FISH_ID			= 101,
	NOT_FOUND_FISH_ID_IN_FISHTANK	= 102,
}

/// <summary>
/// Result codes of the item enhancing replies (CYLERIX_FISHING_EnhanchingItemToC and
/// CYLERIX_FISHING_RevertEnhanchingItemToC, field nResult); 0 is success. Like the other replies'
/// own error codes (AquariumScene, CWorldMapScene), they start at 100.
/// </summary>
public enum ResultCode
{
	BIG_BLUE_ITEM_ENHANCING_FAILED		= 100,	// failed; the item can be recovered for cash
	BIG_BLUE_ITEM_CAN_NOT_ENHANCING		= 101,
	BIG_BLUE_ITEM_NOT_ENOUGH_STUFF		= 102,	// not enough enhancing stones
	BIG_BLUE_ITEM_FULL_ENHANCING_LEVEL	= 103,
	BIG_BLUE_ITEM_REVERT_CANCELED		= 104,	// the recovery was cancelled; the item stays as it is
	BIG_BLUE_ITEM_REVERT_FAILD			= 105,	// the recovery failed; the item is lost
	BIG_BLUE_ITEM_NOT_ENOUGH_OPAL		= 106,	// not enough cash for the recovery
}

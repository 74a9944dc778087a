/// <summary>
/// Rarity of a fish type (_FISH_TYPE_MAST.nRareRatio) as the fish's base HP reads it, from the
/// least to the most rare; other values get the common base.
/// </summary>
public enum eRareType
{
	RARE	= 1,
	UNIQUE,
	UNCOM,
	LEGEND,
	GOD,
	IDOL,
	MYTH,
	ALIEN,
}

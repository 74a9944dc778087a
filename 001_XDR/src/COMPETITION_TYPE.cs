/// <summary>
/// The contest type of a contest's master data (nCompetitionType), as CompetitionData numbers them.
/// </summary>
public enum COMPETITION_TYPE
{
	RARE_CATCH		= CompetitionData.TYPE_RARE,
	BIG_SIZE		= CompetitionData.TYPE_SIZE,
	MOST_CATCH		= CompetitionData.TYPE_AMOUNT,
	ISLAND_SCRAMBLE	= CompetitionData.TYPE_EX,
}

/// <summary>
/// GameState.m_nCompetitionType: 0 while fishing outside a contest (the contest types are
/// COMPETITION_TYPE).
/// </summary>
public enum eCompetitionType
{
	COMPETITION_NONE	= 0,
}

/// <summary>
/// What CYLERIX_FISHING_Quest_CheckPrgressToS asks the server to check (nType): the quests that
/// count the visits to the fish encyclopedia (FishCollectionScene).
/// </summary>
public enum eQuestType
{
	Check_FishEnc_File	= 1,
}

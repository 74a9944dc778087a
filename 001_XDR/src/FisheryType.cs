/// <summary>
/// The fishery type PackQuest lists apart from the current fishery's main quest: the key-quest
/// fishery (FISHERY_TYPE.SPECIAL_KEY_HO), whose quests are a game of their own.
/// </summary>
public enum FisheryType
{
	MINI_GAME	= (int)FISHERY_TYPE.SPECIAL_KEY_HO,
}

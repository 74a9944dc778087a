/// <summary>
/// A fishery point's type (_FISHING_FisheryPointMastInfo.nFisheryType), as PointPopup numbers them:
/// 0 contest, 1 normal, 2 premium, 3 key quest, 4 new premium. The key-quest fishery holds the
/// five quests that earn the keys to the Lost Land of the Gods (CWorldMapScene).
/// </summary>
public enum FISHERY_TYPE
{
	SPECIAL_KEY_HO	= 3,
}

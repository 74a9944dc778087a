/// <summary>
/// The item kind decoded from an item id (ItemData.Decode), under the names Player uses for the
/// avatar's parts: "2" and MAN are the boy's (M_ resources), the others the girl's (F_ resources).
/// </summary>
public enum ITEM_TYPE
{
	ROD					= (int)ITEM_KIND.ROD,
	CLOTH_SET			= (int)ITEM_KIND.GIRL_SET,
	CLOTH_TOP_SET		= (int)ITEM_KIND.GIRL_TOP,
	CLOTH_BOTTOM		= (int)ITEM_KIND.GIRL_BOTTOM,
	CLOTH_SET2			= (int)ITEM_KIND.BOY_SET,
	CLOTH_TOP_SET2		= (int)ITEM_KIND.BOY_TOP,
	CLOTH_BOTTOM2		= (int)ITEM_KIND.BOY_BOTTOM,
	CLOTH_WOMAN_HAIR	= (int)ITEM_KIND.GIRL_HAIR,
	CLOTH_MAN_HAIR		= (int)ITEM_KIND.BOY_HAIR,
	PET					= (int)ITEM_KIND.PET,
}

/// <summary>
/// Results of the keepnet replies (sale, release, move to the aquarium: field nResult). NoErr is 0,
/// as every reply's success; the errors start at 100 like the other replies' own codes.
/// </summary>
public enum GNXPREQDB_RESULT_TYPE
{
	NoErr						= 0,
	NotFoundFishIdInFishtank	= 100,
	NotFoundFishIdInNpc			= 101,
	CannotStoreFishBag			= 102,
	GmNotFoundReleaseFishItem	= 103,
}

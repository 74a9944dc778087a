/*
 * Holds a fish's master record, its fish-type record and whether it has been caught.
 */
using UnityEngine;

public class PointFishData 
{
    public _FISH_MAST fishMast;
	public _FISH_TYPE_MAST fishTypeMast;
    public bool bCatched;
}

/*
 * Holds one row of the reward grid with up to four column cells; SetItem passes a reward to the
 * cell at the given column and ignores columns out of range.
 */
using UnityEngine;

public class SetCollectionFullListItem : UIListItemEx
{
	public const int MaxCol = 4;
	public SetCollectionFullListItemCol[] cols = null;

	public int Count
	{
		get
		{
			return cols.Length;
		}
	}

	// Use this for initialization
	void Start ()
	{
	}

	public void SetItem(int index, CYLERIX_FISHING_GetAquariumSetCollectionProduceItemToC msg)
	{
		if (index < 0 || index >= cols.Length)
		{
			return;
		}

		cols[index].SetItem(msg);
	}
}

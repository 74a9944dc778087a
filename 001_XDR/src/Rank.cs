/*
 * Shows a rank as a trophy sprite for ranks 1 to 3 or as a NumberTile for higher ranks. The needed
 * child is created on demand and the other one is destroyed. Ranks of 0 or below leave whatever is
 * already displayed.
 */
using UnityEngine;

public class Rank : MonoBehaviour
{
	private NumberTile numberTile;
	public GameObject trophyPrefab;
	public GameObject numberTilePrefab;
	
	private PackedSprite trophy;
	
	private int rank;
	
	private void Start()
	{
		UpdateRank();
	}
	
	public void SetRank(int val)
	{
		// Setting the same rank again does nothing, so repeated calls don't rebuild children.
		if (rank != val)
		{
			rank = val;
			UpdateRank();
		}
	}
	
	private void UpdateRank()
	{
		if (rank <= 0)
			return;

		if (0 < rank && rank < 4)	// Trophy
		{
			if (null == trophy)
			{
	            GameObject go = Instantiate(trophyPrefab) as GameObject;
	            go.name = "Trophy";
	            go.transform.parent = transform;
	            go.transform.localPosition = Vector3.zero;
				trophy = go.GetComponent<PackedSprite>();
			}
			// The trophy plays the animation index equal to the rank, 1 to 3.
			trophy.PlayAnim(rank);
			if (null != numberTile)
			{
				Destroy(numberTile.gameObject);
				numberTile = null;
			}
		}
		else					// Number
		{
			if (null != trophy)
			{
				Destroy(trophy.gameObject);
				trophy = null;
			}
            if (null == numberTile)
            {
                GameObject go = Instantiate(numberTilePrefab) as GameObject;
                go.name = "NumberTile";
                go.transform.parent = transform;
                go.transform.localPosition = Vector3.zero;
                numberTile = go.GetComponent<NumberTile>();
            }
			numberTile.SetValue(rank);
		}
	}
}

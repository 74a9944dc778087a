/*
 * Holds one equipment ID for each slot; Init sets every slot to -1.
 */
using UnityEngine;


////////////////////////////////////////////
// last clicked equipment ID per equipment
public struct stEquipInfo
{
	public long Hair;
	public long HairColor;
	public long Upper;
	public long Lower;
	public long Rod;
	
	public void Init()
	{ 
		Hair = -1;
		HairColor = -1;
		Upper = -1;
		Lower = -1;
		Rod = -1;
	}
}
////////////////////////////////////////////

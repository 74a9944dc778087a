/*
 * Converts a fish rarity into star and number animation indices via CUtility and plays them on two
 * sprites.
 */
using UnityEngine;

public class ListItem_Fish : MonoBehaviour {
	
	public PackedSprite m_psStar;
	public PackedSprite m_psNum;
	
	
	void Start () {
	
	}
	
	public void SetData( int nRare ) {
		int star;
		int num;
		CUtility.Change_FishRare_To_StarIndex( nRare, out star, out num);
		
		m_psStar.PlayAnim(star);
		m_psNum.PlayAnim(num);
	}
}

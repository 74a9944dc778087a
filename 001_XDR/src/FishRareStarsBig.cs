/*
 * Shows a fish rarity as up to five stars drawn from three parallel sprite sets: normal, rainbow
 * and gray. SetRare first lights every gray star through SetOff, then swaps the leading gray stars
 * for normal or rainbow ones. ActiveStar decides whether showing means toggling activity or moving
 * along z.
 */
using UnityEngine;

public class FishRareStarsBig : MonoBehaviour {

	public PackedSprite[] m_stars;
	public PackedSprite[] m_rainbowStars;
	public PackedSprite[] m_grayStars;
	
	public bool	m_changeDapth = false;
	
	void Awake() {
		this.HideAll();
	}
	
	public void HideAll() {
		foreach ( PackedSprite sprite in m_stars ) {
			ActiveStar( sprite.gameObject, false);
		}
		foreach ( PackedSprite sprite in m_rainbowStars ) {
			ActiveStar( sprite.gameObject, false);
		}
		foreach ( PackedSprite sprite in m_grayStars ) {
			ActiveStar( sprite.gameObject, false);
		}
	}
	
	public void SetOff() {
		foreach ( PackedSprite sprite in m_stars ) {
			ActiveStar( sprite.gameObject, false);
		}
		foreach ( PackedSprite sprite in m_rainbowStars ) {
			ActiveStar( sprite.gameObject, false);
		}
		foreach ( PackedSprite sprite in m_grayStars ) {
			ActiveStar( sprite.gameObject, true);
		}
	}
	
	public void SetRare( int rare ) {
		SetOff();
		
		// Out-of-range values leave all gray stars shown; rarity 0 does the same through an empty
		// loop.
		if ( 0 > rare || 10 <= rare ) {
			return ;
		}
		
		if ( 5 >= rare ) {
			for ( int i = 0; i < rare; ++i ) {
				ActiveStar( m_stars[i].gameObject, true);
				ActiveStar( m_grayStars[i].gameObject, false);
			}
		}else {
			// Values 6 to 9 use rainbow stars: rarity 7 becomes 2, showing rainbow stars 0 and 1
			// in place of gray ones.
			rare = rare - 5;
			for ( int i = 0; i < rare; ++i ) {
				ActiveStar( m_rainbowStars[i].gameObject, true);
				ActiveStar( m_grayStars[i].gameObject, false);
			}
		}
	}
	
	private void ActiveStar( GameObject starObj, bool tf ) {
		if ( m_changeDapth ) {
			if ( tf ) {
				CUtility.SetLocalZPosition( starObj.gameObject, 0.0f );
			}else {
				CUtility.SetLocalZPosition( starObj.gameObject, 5000.0f );
			}
		}else {
			starObj.gameObject.active = tf;
		}
	}
}

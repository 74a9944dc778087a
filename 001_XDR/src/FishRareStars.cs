/*
 * Shows a rarity of 0–9 as a row of stars. Values 1–5 use the plain stars and 6–9 the rainbow
 * stars. Hiding either deactivates a star or, when m_changeDapth is set, pushes it to local z
 * 5000.
 */
using UnityEngine;

public class FishRareStars : MonoBehaviour
{
	public PackedSprite[] m_stars;
	public PackedSprite[] m_rainbowStars;

	public bool m_changeDapth = false; 

	void Awake()
	{
		HideAll();
	}

	public void HideAll()
	{
		foreach (PackedSprite star in m_stars)
		{
			ActiveStar(star.gameObject, false);
		}
		
		foreach (PackedSprite star in m_rainbowStars)
		{
			ActiveStar(star.gameObject, false);
		}
	}
	
	public void SetRare(int rare)
	{
		HideAll();
		
		// Out-of-range values leave every star hidden.
		if ((0 > rare)	||
			(10 <= rare) )
		{
			return;
		}
		
		if (5 >= rare)
		{
			for (int i = 0; i < rare; ++i)
			{
				ActiveStar(m_stars[i].gameObject, true);
			}
		}
		else	// rainbow
		{
			// Rarity 7 becomes 2, so it lights two rainbow stars. Each array needs at least as
			// many entries as the count it must light.
			rare -= 5;			
			for (int i = 0; i < rare; ++i)
			{
				ActiveStar(m_rainbowStars[i].gameObject, true);
			}			
		}
	}
	
	private void ActiveStar(GameObject starObj, bool tf)
	{
		if (m_changeDapth)
		{
			if (tf)
			{
				CUtility.SetLocalZPosition(starObj.gameObject, 0);
			}
			else
			{
				CUtility.SetLocalZPosition(starObj.gameObject, 5000f);
			}
		}
		else 
		{
			starObj.gameObject.active = tf;
		}
	}
}

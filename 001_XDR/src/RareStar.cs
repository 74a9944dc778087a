using UnityEngine;
using soltalix.protocol.fish;
using kcp;

public class RareStar : MonoBehaviour {

	public PackedSprite[] stars = new PackedSprite[5];
	public PackedSprite[] blankStars = new PackedSprite[5];
	
	public bool showBlankStar = true;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Values 1 to 25 map to one of five star shapes, with one to five stars lit. Example: 7 gives
	/// shape 1 with 2 stars. Values above 25 leave the display unchanged.
	/// </summary>
	public void SetValue(int value)
	{
        if (value > 25)
        {
            return;
        }

		bool on = false;
		int frame = 0;
		
		for(int i=0 ; i < 5 ; ++i)
		{
			if(blankStars[i] != null)
            {
                blankStars[i].Hide(!showBlankStar);
            }
				
			if(stars[i] != null)
			{
				// 켜져있는 별?
				on = i < (value - 1) % 5 + 1;
				
				// 별의 모양?
				frame = (value-1) / 5;

				// 별 숨김.
				stars[i].Hide(!on);
				
				// 모양 설정?
				stars[i].PlayAnim(on ? frame : 0);
			}
		}
	}
}

/*
 * Draws an integer as a row of digit sprites, one child per character, with an optional leading
 * plus sign. UpdateNumber grows or shrinks the child list to the character count and positions the
 * children by alignment. It then plays the animation named after each character. The timed
 * SetValue instead plays a scroll animation on each digit, and after stopAfter seconds a coroutine
 * settles the digits with UpdateNumber. isPlaying stops Start from overwriting a scroll already
 * running.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NumberTile : MonoBehaviour
{
	public enum Alignment
	{
		Left,
		Center,
		Right,
	}

	private const string AniPlus = "+";
	private const string AniScroll = "Scroll";
	public int		spacing;
	public GameObject imagePrefab;
	public Alignment align = Alignment.Center;
	
	/// <summary>
	/// Both SetValue overloads store negative values as 0.
	/// </summary>
	[SerializeField] private int val;
	
	private List<PackedSprite> images = new List<PackedSprite>();
	
	private bool isPlaying;
	
    public bool usePlus;
	
    public int Value
    {
        get { return val; }
    }
    
    /// <summary>
    /// Width of one digit, read from the prefab's sprite; 0 when the prefab or its sprite is
    /// missing.
    /// </summary>
    private float ImageWidth
    {
        get
        {
            if (null == imagePrefab)
                return 0f;
            PackedSprite sprite = imagePrefab.GetComponent<PackedSprite>();
            if (null == sprite)
                return 0f;
            return sprite.width;
        }
    }
    /// <summary>
    /// Each digit's width plus spacing between neighbours; e.g. 3 digits of width 20 with spacing 2
    /// give 60 + 4 = 64.
    /// </summary>
    private float Width
    {
        get
        {
            float width = ImageWidth;
            int digit = Digit;
            float totalWidth = 0f;
            for (int i = 0; i < digit; i++)
            {
                totalWidth += width;
            }
            if (digit > 1)
                totalWidth += (digit - 1) * spacing;
            return totalWidth;
        }
    }
    /// <summary>
    /// Character count including the plus sign; e.g. 120 with usePlus gives 4.
    /// </summary>
    private int Digit
    {
        get
        {
            if (usePlus)
                return Value.ToString().Length + 1;
            else
                return Value.ToString().Length;
        }
    }

	// Use this for initialization
	private void Start()
	{
		if (!isPlaying)
			UpdateNumber();
	}
	
	private void OnDestroy()
	{
		images.Clear();
	}

    private void InstantiateImages()
    {
        int digit = Digit;

        if (images.Count < digit)
        {
            GameObject go = null;
            PackedSprite sprite = null;
            // Only the missing count is created, so existing sprites are reused.
            for (int i = 0, iMax = digit - images.Count; i < iMax; i++)
            {
                go = Instantiate(imagePrefab) as GameObject;
                go.name = "Number";
                go.transform.parent = transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                
                sprite = go.GetComponent<PackedSprite>();
                if (null != sprite)
	                images.Add(sprite);
            }
        }
        else if (images.Count > digit)
        {
            // Surplus sprites at the end are destroyed first, then removed from the list in one
            // range.
            for (int i = digit; i < images.Count; i++)
            {
                Destroy(images[i].gameObject);
            }
            images.RemoveRange(digit, images.Count - digit);
        }
    }
    
	private void UpdateNumber()
	{
		InstantiateImages();
		AlignImages();

		string str = Value.ToString();
		if (usePlus)
			str = AniPlus + str;
		for (int i = 0; i < images.Count; i++)
		{
			// Digit i plays the animation named after character i of the text, such as "7" or "+".
			images[i].PlayAnim(str.Substring(i, 1));
		}
	}
	
	/// <summary>
	/// Center puts the row's midpoint at x 0, and Right puts the last digit at x 0. With 3 digits
	/// of width 20 and spacing 2, Center gives startX (-64 + 20) / 2 = -22 and positions -22, 0,
	/// 22, while Right gives -44, -22, 0. Each child also gets z of minus its index.
	/// </summary>
	private void AlignImages()
	{
		float startX = 0f;
		float widthTotal = Width;
		float widthImage = ImageWidth;
		
		if (align == Alignment.Center)
		{
            startX = (-widthTotal + widthImage) / 2;
		}
		else if (align == Alignment.Right)
		{
            startX = -widthTotal + widthImage;
		}
		
		for (int i = 0; i < images.Count; i++)
		{
			images[i].transform.localPosition = new Vector3(startX, images[i].transform.localPosition.y, -i);
			startX += spacing + widthImage;
		}
	}
	
	public void SetValue(int _val)
	{
		if (_val < 0)
			val = 0;
		else
			val = _val;
		
		UpdateNumber();
	}
	
	public void SetValue(int _val, float stopAfter)
	{
		if (_val < 0)
			val = 0;
		else
			val = _val;

		StartAnim(stopAfter);
	}
	
	private void StartAnim(float stopAfter)
	{
		InstantiateImages();
		AlignImages();

		isPlaying = true;
		
		string str = Value.ToString();
		if (usePlus)
			str = AniPlus + str;
		int order = 0;
		string c;
		for (int i = 0; i < images.Count; i++)
		{
			c = str.Substring(i, 1);
			if (c == AniPlus)
			{
				images[i].PlayAnim(AniPlus);
			}
			else
			{
				// Each digit's numeric value is passed with the scroll animation; the plus sign
				// plays its own animation instead.
				order = System.Convert.ToInt32(c);
				images[i].PlayAnim(AniScroll, order);
			}
		}

		StartCoroutine(StopAnim(stopAfter));
	}

	
	/// <summary>
	/// After the delay, UpdateNumber switches every digit to its fixed animation, ending the
	/// scroll.
	/// </summary>
	private System.Collections.IEnumerator StopAnim(float stopAfter)
	{
		yield return new WaitForSeconds(stopAfter);

		UpdateNumber();
		
		isPlaying = false;
	}
}

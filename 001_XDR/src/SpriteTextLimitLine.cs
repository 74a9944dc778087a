/*
 * Shortens the sprite text to its first limitLineCount lines, and leaves it unchanged when it has
 * fewer newlines than that.
 */
using UnityEngine;

public class SpriteTextLimitLine : SpriteText 
{
	public int limitLineCount;
	
	public void LimitLine()
	{
		int index = -1;
		for(var line = 0; line < limitLineCount; ++line)
		{
			// Each pass finds the next newline. Example: limit 2 on "a\nb\nc" stops at index 3, so
			// Text becomes "a\nb".
			index = displayString.IndexOf('\n', index + 1);
			if(index == -1)
				break;
		}
		if(index == -1 )
			return;
		
		Text = displayString.Substring(0,index);
	}
}

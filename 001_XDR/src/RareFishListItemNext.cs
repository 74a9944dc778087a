/*
 * Draws a list row with a single Next button that reports itself to its list through DidSelect.
 */
using UnityEngine;

public class RareFishListItemNext : UIListItemEx
{
	public UIButtonScaleEx buttonNext;

	//--------------------------------------------------------------
	public override void Start() 
	{
		if (m_started)
			return;
		base.Start();
	}

	public void OnButtonNext()
	{
		list.DidSelect(this);
	}
}

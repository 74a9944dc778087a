using UnityEngine;

/// <summary>
/// The last row of MailBoxScene's list, with the buttons to the previous and the next page.
/// </summary>
public class MailListNavItem : UIListItemContainerEx
{
	public UIButton			buttonPrev;
	public UIButton			buttonNext;
	
	// 델리게이트; back is true for the previous page
	public delegate void NavBtnDelegate(bool back);
	NavBtnDelegate			m_navBtnDelegate;
	
	/// <summary>
	/// There is no previous page on the first page, and a next page only when the server said so.
	/// </summary>
	public void SetButton(bool isBeginPage, bool isNextPage)
	{
		if (null != buttonPrev)
		{
			buttonPrev.scriptWithMethodToInvoke = this;
			buttonPrev.methodToInvoke = "OnBtnPrev";
			buttonPrev.Hide(isBeginPage);
		}
		if (null != buttonNext)
		{
			buttonNext.scriptWithMethodToInvoke = this;
			buttonNext.methodToInvoke = "OnBtnNext";
			buttonNext.Hide(!isNextPage);
		}
	}
	
	public void SetNavBtnDelegate(NavBtnDelegate del)
	{
		m_navBtnDelegate = del;
	}
	
	public void OnBtnPrev()
	{
		SoundManager.GetInstance().Play("fish_button");
		if (null != m_navBtnDelegate)
		{
			m_navBtnDelegate(true);
		}
	}
	
	public void OnBtnNext()
	{
		SoundManager.GetInstance().Play("fish_button");
		if (null != m_navBtnDelegate)
		{
			m_navBtnDelegate(false);
		}
	}
}

/*
 * A list entry whose button handler reports this item to its owning list as selected. Start runs
 * the base setup only once.
 */
using UnityEngine;

public class RareFishListItemPrev : UIListItemEx
{
    public UIButtonScaleEx  buttonPrev;

    public RareFishListItemPrev() : base()
    {
    }

    public override void Start()
    {
        if (m_started == true)return;
        base.Start();
    }

    //  -- Event Function --

    public void OnButtonPrev()
    {
        list.DidSelect(this);
    }
};

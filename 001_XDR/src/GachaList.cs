/*
 * Shows a scrollable list of gacha entries inside a SubView and sends taps on them to the gacha
 * scene. Showing the list runs Start if needed, restores the scroll position saved in PlayerPrefs
 * and refreshes each entry's coupon display. Hiding it saves the current position, so the list
 * reopens where it was left.
 */
using UnityEngine;

public class GachaList : SubView
{
    public PackedSprite imageBottomBg;

    /// <summary>
    /// ガチャリスト用
    /// </summary>
    public UIScrollListEx gachaList;

    public GachaItem[] gachaItems;

    void Awake()
    {
    }

    public override void Start()
    {
        // Returns early when started is already set, so the sizing below is not redone when both
        // Unity and Show call Start.
        if (started)
        {
            return;
        }

        base.Start();
        // Sizes the visible width from the background image. For example, a 400-wide image gives a
        // viewable width of 340, and with a 20-wide knob the slider width is 340 - 20 - 80 = 240.
        gachaList.viewableArea.x = imageBottomBg.width - 60f;

        if (gachaList.slider != null)
        {
            gachaList.slider.width = gachaList.viewableArea.x - gachaList.slider.knobSize.x - 80f;
        }
    }

    /// <summary>
    /// スクロール位置を記録されたところまで合わせる。
    /// </summary>
    private void LoadScrollPos()
    {
        // Does nothing when no position has been saved, so the list stays at its default position.
        if (PlayerPrefs.HasKey("GachaListLastScrollPos"))
        {
            float scrollpos = PlayerPrefs.GetFloat("GachaListLastScrollPos");
            // Starts the list and its slider before scrolling, so the saved position is applied to
            // initialized controls.
            gachaList.Start();

            if (gachaList.slider != null)
            {
                gachaList.slider.Start();
            }

            gachaList.ScrollListTo(scrollpos);
        }
    }

    /// <summary>
    /// スクロール位置を記録する。
    /// </summary>
    public void SaveScrollPos()
    {
        PlayerPrefs.SetFloat("GachaListLastScrollPos", gachaList.ScrollPosition);
        // Writes PlayerPrefs to disk right away instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }

    public override void Show(bool show)
    {
        base.Show(show);

        if (show)
        {
            // Start runs before the position is restored, so the viewable width and slider are
            // sized first.
            if (!started)
            {
                Start();
            }

            LoadScrollPos();

            this.Refresh();
        }
        else
        {
            this.SaveScrollPos();
        }
    }

    /// <summary>
    /// クーポン表示状態のリフレッシュ
    /// </summary>
    public void Refresh()
    {
        for (int i = 0; i < gachaItems.Length; ++i)
        {
            gachaItems[i].RefreshCoupon();
        }
    }

    public void OnButtonROD()
    {
        // Every button handler plays the same sound and differs only in the gacha type it passes;
        // nothing else happens when no GachaScene exists.
        SoundManager.GetInstance().Play("fish_button");

        if (GachaScene.IsExist())
        {
            GachaScene.Instance.ChangeViewPlay(Gacha.GachaTypes.ROD);
        }
    }

    public void OnButtonFISHHOOK()
    {
        SoundManager.GetInstance().Play("fish_button");

        if (GachaScene.IsExist())
        {
            GachaScene.Instance.ChangeViewPlay(Gacha.GachaTypes.FISHHOOK);
        }
    }

    public void OnButtonCLOTHES()
    {
        SoundManager.GetInstance().Play("fish_button");

        if (GachaScene.IsExist())
        {
            GachaScene.Instance.ChangeViewPlay(Gacha.GachaTypes.CLOTHES);
        }
    }

    public void OnButtonROD_PREMIUM()
    {
        SoundManager.GetInstance().Play("fish_button");

        if (GachaScene.IsExist())
        {
            GachaScene.Instance.ChangeViewPlay(Gacha.GachaTypes.ROD_PREMIUM);
        }
    }

    public void OnButtonFISHHOOK_PREMIUM()
    {
        SoundManager.GetInstance().Play("fish_button");

        if (GachaScene.IsExist())
        {
            GachaScene.Instance.ChangeViewPlay(Gacha.GachaTypes.FISHHOOK_PREMIUM);
        }
    }

    public void OnButtonCLOTHES_PREMIUM()
    {
        SoundManager.GetInstance().Play("fish_button");

        if (GachaScene.IsExist())
        {
            GachaScene.Instance.ChangeViewPlay(Gacha.GachaTypes.CLOTHES_PREMIUM);
        }
    }

    public void OnButtonPARTS()
    {
        SoundManager.GetInstance().Play("fish_button");

        if (GachaScene.IsExist())
        {
            GachaScene.Instance.ChangeViewPlay(Gacha.GachaTypes.PARTS);
        }
    }
} // end of class GachaList

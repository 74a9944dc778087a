/*
 * Shows a gacha button with its type label and, while the player holds coupons for that type, a
 * coupon icon with an "X" count. Start sets the label and calls RefreshCoupon. RefreshCoupon reads
 * coupon ids from Gacha and counts from the local player, and hides the icon and text when there
 * are none.
 */
using UnityEngine;


public class GachaItem : MonoBehaviour
{
    public Gacha.GachaTypes type;
    public UIButtonScaleEx button;
    public SimpleSprite imageCoupon;
    public SpriteText textCount;

    void Start()
    {
        Init();
    }

    void Init()
    {
        // The label is set only when the enum value is a valid index into strGachaType; otherwise
        // the button text is left unchanged.
        if ((int)type >= 0 && (int)type < GameString.strGachaType.Length)
        {
            button.spriteText.Text = GameString.strGachaType[(int)type];
        }

        RefreshCoupon();
    }

    void HideCoupon(System.Boolean hide)
    {
        imageCoupon.Hide(hide);
        textCount.Hide(hide);
    }

    public void RefreshCoupon()
    {
        int cnt = 0;

        if (Gacha.IsGachaTypeParts(type))
        {
            // Parts gacha counts coupons across all parts subtypes and uses a fixed icon; every
            // other type uses its own coupon item's icon.
            cnt = Gacha.GetPartsCouponCount();

            if (cnt > 0)
            {
                HideCoupon(false);

                CUtility.SetIconItemTexture(imageCoupon, "U_Gacha_Coupon_Image_000");
                textCount.Text = ("X" + cnt.ToString());

                AlignCenterCouponImageAndText();
            }
            else
            {
                HideCoupon(true);
            }
        }
        else
        {
            long couponItemId = Gacha.GetCouponItemId(type);
                
            if (0 != couponItemId)
            {
                _FISHING_ITEM_MAST tmpItemInfo = ItemData.Get(couponItemId);

                cnt = GameGlobal.me.GetItemRemainCount(couponItemId);
                // The coupon is shown only when the item is found in ItemData and the player holds
                // at least one.
                if (null != tmpItemInfo && cnt > 0)
                {
                    HideCoupon(false);

                    CUtility.SetIconItemTexture(imageCoupon, tmpItemInfo.str2dImgName);
                    textCount.Text = ("X" + cnt.ToString());

                    AlignCenterCouponImageAndText();
                }
                else
                {
                    HideCoupon(true);
                }
            }
            else
            {
                HideCoupon(true);
            }
        }
    }

    /// <summary>
    /// Moves the image left by half the text width and places the text at (imageWidth -
    /// textWidth)/2. With image width 40 and text width 60, the image x is -30 and the text x is
    /// -10.
    /// </summary>
    void AlignCenterCouponImageAndText()
    {
        float imageWidth = imageCoupon.width;
        float textWidth = (textCount.BottomRight.x - textCount.TopLeft.x);

        imageCoupon.transform.localPosition = new Vector3(-textWidth / 2f, imageCoupon.transform.localPosition.y, imageCoupon.transform.localPosition.z);
        textCount.transform.localPosition = new Vector3((imageWidth - textWidth) / 2f, textCount.transform.localPosition.y, textCount.transform.localPosition.z);
    }
}

/*
 * Shows one shared dialog announcing an acquired item; the dialog is built lazily from a prefab
 * and removed through DelInstance. Showing it reparents it under a given transform, replaces its
 * curtain and fills the icon, name, grade, level and count from the item master. It switches to an
 * enhancement message when an enhancement level is given, and to a currency amount for gold or
 * cash items.
 */
using UnityEngine;

public class PopupAcquireItemDialog : Popup
{
	public SimpleSprite		m_imageIconCurrent;
	public UIButtonScaleEx	m_btnOk;
	public PackedSprite		m_imgGrade;
	public PackedSprite		m_imgGold;						// 팝업에 표시 되고 있는 골드 아이템붙은 이미지
	public PackedSprite		m_imgCash;						// 팝업에 표시 되고 있는 캐쉬 아이템붙은 이미지
	public SpriteText		m_textTitle;
	public SpriteText		m_textContents;
	public	SpriteText      m_textLevel;
    public SpriteText       m_textGrade;
	public SpriteText		m_textItemCount;					// 팝업에 표시 되고 있는 아이템 개수
	public SpriteText		m_textEnhanceLevel;
	
    protected static PopupAcquireItemDialog m_instance = null;
	public static PopupAcquireItemDialog GetInstance()
	{
		if (null == m_instance) {
			m_instance	= CUtility.Instantiate<PopupAcquireItemDialog>("Prefab/Popup/Popup Acquire Item Dialog");
		}
		return m_instance;
	}
	
	public static void DelInstance()
	{
		if (null != m_instance) {
			m_instance.Destroy();
			m_instance	= null;
		}
	}

    Curtain m_curtain;
	public override void Awake()
	{
		base.Awake();
		GameObject effect = CUtility.Instantiate("Prefab/Effect/Star Fireworks Effect");
		// The firework effect becomes a child, so it shows, hides and is destroyed together with
		// the dialog.
		effect.transform.parent = transform;
	}
	
	public override void OnInputEx(GameObject go)
	{
		base.OnInputEx(go);
	}
	
	private void ShowModal(Transform parent, UIInputEx recv)
	{
		// This is a plain show: modalCount and the parent UIGroup are not touched here.
		base.Show();
		p_recv = recv;
		transform.parent		= parent;
		transform.localPosition	= new Vector3(0f, 0f, -50f);

		// Any earlier curtain is destroyed so repeated shows do not stack curtains. The parent
		// must carry a CAlign to supply the camera.
		if (null != m_curtain) {
			Object.Destroy(m_curtain.gameObject);
		}
		m_curtain	= Curtain.Create(parent.GetComponent<CAlign>().GetCamera(), transform.position.z + 1.0f);
		m_curtain.transform.parent = this.transform;

        m_btnOk.scriptToInvokeEx = this;
        m_btnOk.m_texts[0].Text = "OK";

    }
	
	//착용 아이템 획득
	public void ShowModal(Transform parent, UIInputEx recv, string title, long itemId, int count, int enhanceLevel)
	{
		SoundManager.GetInstance().Play("fish_gacha_special_show");
		ShowModal(parent, recv);

		_FISHING_ITEM_MAST	iMast = ItemData.Get(itemId);

        m_textTitle.Text = title;

        // For an unknown item id, only the sound, the placement and the title are applied.
        if (iMast == null)
        {
            return;
        }

		// Everything is unhidden first, so each branch below only has to hide what it does not
		// use.
		m_imgGrade.Hide(false);
		m_imgGold.Hide(false);
		m_imgCash.Hide(false);
		m_textLevel.Hide(false);
		m_textItemCount.Hide(false);
		m_textEnhanceLevel.Hide(false);
				
		if (enhanceLevel != 0) {
			m_textContents.Text		= string.Format("[#FFFFFF]{0}\nsuccessfully reached [#FF3639]Enhancement Grade {1:D}[#FFFFFF].",
                iMast.strItemName, enhanceLevel);
			m_textEnhanceLevel.Text = "+" + enhanceLevel.ToString();
			m_imgGrade.Hide(true);

            m_textGrade.Hide(true);
			m_textLevel.Hide(true);
			m_textItemCount.Hide(true);
			// With an enhancement, the curtain is made nearly transparent.
			m_curtain.SetAlpha(0.001f);
		} else {

			m_textContents.Text = iMast.strItemName;
			m_textEnhanceLevel.Hide(true);

            m_imgGrade.PlayAnim(iMast.nItemGrade);
            m_textGrade.Hide(true);
			m_textLevel.Text = "Lv." + iMast.nLevel;

			if (ItemData.HasCount(iMast)) {
				m_textItemCount.Text	= count.ToString();
			} else {
				m_textItemCount.Hide(true);
			}
		}
		
		//세팅
		if (ItemData.IsKindGold(itemId)) {
			m_imgGrade.Hide(true);
			m_imgCash.Hide(true);
            m_textGrade.Hide(true);
            // Gold and cash items show the amount in the level text: a count of 500 gives the gold
            // colour prefix followed by 500.
            m_textLevel.Text = GameConst.m_colorGoldMoney + count;
		}
		else if (ItemData.IsKindCash(itemId)) {
			m_imgGrade.Hide(true);
			m_imgGold.Hide(true);
            m_textGrade.Hide(true);
            m_textLevel.Text = GameConst.m_colorCashMoney + count;
		}
		else {
			m_imgGold.Hide(true);
			m_imgCash.Hide(true);
		}

        CUtility.SetIconItemTexture(m_imageIconCurrent, iMast.str2dImgName);
	}
}

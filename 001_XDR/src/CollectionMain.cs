/*
 * Builds and drives the collection main page. Start copies the scene's group dictionary into a
 * list, sorts it, creates one list item per group and selects the first item. Selecting an item
 * deselects the previous one, stores the new one in m_selectedItem and calls ShowInfo. ShowInfo
 * fills in the title, description, exp and gold rewards, caught count, and the reward item's name,
 * icon and count. FishCollectionScene reads m_selectedItem when the fish list is opened.
 */
using System.Collections.Generic;
using UnityEngine;

public class CollectionMain : MonoBehaviourEx {
    public UIScrollListEx m_groupList;
    public GameObject     m_groupListItemPrefab;

    public UIButtonScaleEx m_btnShowCollection;

    public SpriteText m_staticCurrent;

    public SpriteText m_textTitle;
    public SpriteText m_textCount;

    public SpriteText m_textDesc;

    public SpriteText m_textExp;
    public SpriteText m_textGold;

    public SpriteText m_textPresentName;
    public SpriteText m_textItemCount;
    public SimpleSprite m_itemIcon;

    /// <summary>
    /// This is set only through OnSelectList. ShowInfo reads it without a null check, so a
    /// selection must exist before ShowInfo runs.
    /// </summary>
    [System.NonSerialized]
    public ListItem_ItemCollectionGroup m_selectedItem;

	// Purpose     : 텍스트 적용
	//				 컬렉션 메인 리스트 생성
    void Start() {
        if (FishCollectionData.IsExistData()) {
            // curCount starts at 1, so it equals finalCount on the last sorted group, and that
            // group's item is the one created with isFinal true.
            int curCount = 1;
            int finalCount = FishCollectionScene.instance.m_groupInfoDic.Count;

            List<CollectionGroupInfo> sortInfoList = new List<CollectionGroupInfo>();
            foreach(KeyValuePair<int,CollectionGroupInfo> data in FishCollectionScene.instance.m_groupInfoDic) {
                sortInfoList.Add(data.Value);
            }
            sortInfoList.Sort(GroupInfoListSorter);

            foreach(CollectionGroupInfo data in sortInfoList) {
                ListItem_ItemCollectionGroup item =
                    (ListItem_ItemCollectionGroup)m_groupList.CreateItem(m_groupListItemPrefab);
                if (null != item) {
                    bool isFinal = (curCount == finalCount) ? true : false;
                    item.SetInfo(data, isFinal);

                    item.SetSelectDelegate(new ListItem_ItemCollectionGroup.SelectListDelegate(OnSelectList));
                }

                ++curCount;
            }

        }

		m_staticCurrent.Text = "Current";
		m_btnShowCollection.m_texts[0].Text = "View Collection";

		// 리스트의 첫 번째 아이템 선택
        ListItem_ItemCollectionGroup firstItem = (ListItem_ItemCollectionGroup)m_groupList.GetItem(0);
        // Selecting the first item fills the info panel on entry. When no items were created, the
        // check skips the selection.
        if (null != firstItem) {
            OnSelectList(firstItem);
        }

    }

    /// <summary>
    /// Orders groups by ascending collectionMastData.nId, except that a group with id 19 goes last;
    /// ids 3, 19, 1 sort as 1, 3, 19. The method never returns 0.
    /// </summary>
    private int GroupInfoListSorter(CollectionGroupInfo info1, CollectionGroupInfo info2) {
        if (19 == info1.collectionMastData.nId) return 1;
        if (19 == info2.collectionMastData.nId) return -1;

        return (info1.collectionMastData.nId < info2.collectionMastData.nId) ? -1 : 1;
    }

    void OnDestroy() {
        m_groupList        = null;
        m_groupListItemPrefab = null;

        m_btnShowCollection  = null;

        m_staticCurrent      = null;
        m_textTitle          = null;
        m_textCount          = null;
        m_textItemCount      = null;

        m_textDesc           = null;

        m_textExp            = null;
        m_textGold           = null;

        m_textPresentName    = null;
        m_itemIcon            = null;
    }

    public void OnSelectList(ListItem_ItemCollectionGroup selectedItem) {
        // A null item or a click on the item already selected does nothing, so the page sound and
        // ShowInfo run only on an actual change.
        if (null != selectedItem && m_selectedItem != selectedItem) {
            if (null != m_selectedItem) {
                m_selectedItem.OnSelect(false);
            }
            SoundManager.GetInstance().Play("fish_page", false, false, false);
            selectedItem.OnSelect(true);

            m_selectedItem = selectedItem;

            ShowInfo();
        }
    }

    public void ShowInfo() {
        _FISHING_FishingLog tmpInfo = m_selectedItem.m_groupInfo.collectionMastData;

        m_textTitle.Text = tmpInfo.strTitle;
        m_textDesc.Text  = tmpInfo.strDesc;

        m_textExp.Text  = tmpInfo.nRewardExp.ToString();
        m_textGold.Text = tmpInfo.nRewardGold.ToString();

        m_textCount.Text = string.Format("[#CD191A]{0:D}[#5A401F]/{1:D}",
		                                 m_selectedItem.m_groupInfo.catchedCount, m_selectedItem.m_groupInfo.fishList.Count);

        string tmpItemCnt = string.Empty;
        // With no reward ids, the name is cleared and the icon is hidden. The count text ends up
        // empty both in that case and for items that have no count.
        if (0 != tmpInfo.vecRewardItemId.Count) {
            long tmpItemID = 0;

            // 단일 아이템
            if (1 == tmpInfo.vecRewardItemId.Count) {
                // A single reward id is used for every player. With two or more ids, gender 0
                // takes index 0 and any other gender takes index 1.
                tmpItemID = tmpInfo.vecRewardItemId[0];
            }
            else {
                // 남성
                if (0 == GameGlobal.me.m_userInfo.nCharacterGender) {
                    tmpItemID = tmpInfo.vecRewardItemId[0];
                }
                // 여성
                else {
                    tmpItemID = tmpInfo.vecRewardItemId[1];
                }
            }

            _FISHING_ITEM_MAST tmpItemInfo = ItemData.Get(tmpItemID);

			// 한 번의 아이템 정보 획득에 대해서만 처리하므로 이한 처리.
            m_textPresentName.Text = tmpItemInfo.strItemName;

            m_itemIcon.renderer.enabled = true;
            CUtility.SetIconItemTexture(m_itemIcon, tmpItemInfo.str2dImgName);

            // The reward count appears only for items that ItemData.HasCount accepts; for any
            // other item tmpItemCnt stays empty.
            if (true == ItemData.HasCount(tmpItemInfo)) {
                tmpItemCnt = tmpInfo.nRewardItemCount.ToString();
            }

        }
        else {
            m_textPresentName.Text = string.Empty;

            m_itemIcon.renderer.enabled = false;
        }

        m_textItemCount.Text = tmpItemCnt;
    }
}

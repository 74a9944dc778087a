/*
 * Fills the fish list panel for one collection group. It clears old rows, shows the group title
 * and a caught/total count, and opens a loading popup. It then lays the group's fish into list
 * items of three slots each and hides the slots left empty in the last item.
 */
using UnityEngine;

public class CollectionFishList : MonoBehaviourEx {
    public UIScrollListEx m_fishList;
    public GameObject m_fishListItemPrefab;

    public SpriteText m_staticCurrent;
    public SpriteText m_textTitle;
    public SpriteText m_textCount;

	void Start()
	{
		m_staticCurrent.Text = "Current";
	}

    void OnDestroy() {
        m_fishList         = null;
        m_fishListItemPrefab = null;
        m_staticCurrent      = null;
        m_textTitle          = null;
        m_textCount          = null;
    }

    public void SetCollectionType(CollectionGroupInfo groupInfo) {
        m_fishList.ClearList(true);

        m_textTitle.Text = groupInfo.collectionMastData.strTitle;
        m_textCount.Text = string.Format("[#CD191A]{0:D}[#5A401F]/{1:D}",
		                                 groupInfo.catchedCount, groupInfo.fishList.Count);

        if (null == groupInfo.fishList || 0 == groupInfo.fishList.Count) return;

        PopupLoading.Create(null, -400f);

        int col = 0;
        ListItem_ItemCollectionFishList item = null;
        // col cycles 0, 1, 2, and a new list item is created only when it is 0, so each item
        // receives up to three fish in slot order.
        foreach (CollectFishInfo tmpInfo in groupInfo.fishList) {
            if (0 == col) {
                item = (ListItem_ItemCollectionFishList)m_fishList.CreateItem(m_fishListItemPrefab);
            }

            item.SetFishInfo(col, tmpInfo);

            ++col;
            if (3 == col) col = 0;
        }

		// 아이템을 비치하지 않는 슬롯은 숨겨서 출력하지 못하도록 한다.
        if (1 == col) {
            // col now holds how many slots the last item filled. For 7 fish, items get fish 0-2,
            // 3-5 and 6, col ends at 1, and slots 1 and 2 are hidden. When col ends at 0 the last
            // item is full and nothing is hidden.
            item.HideRow(1);
            item.HideRow(2);
        }
        else if (2 == col) {
            item.HideRow(2);
        }
    }
}

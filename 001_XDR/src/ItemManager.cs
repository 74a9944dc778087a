/*
 * Keeps a table of item records keyed by integer id, filled with fixed entries by Init and read
 * through GetItem. GetInstance returns one shared component. When no GameObject named
 * "ItemManager" exists, it creates one and initialises it. When one is found by that name, its
 * component is taken as is, without calling Init. Release empties the table, and GetItem copies a
 * record out through its ref parameter.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    /// <summary>
    /// Set at the end of Init so a second call returns early instead of adding the same ids again,
    /// which Dictionary.Add would reject with an exception.
    /// </summary>
    private bool isInit;
    private static ItemManager _inst = null;

    public Dictionary<int, stItemInfo> itemList = new Dictionary<int, stItemInfo>();

    public static ItemManager GetInstance()
    {
        if (_inst == null)
        {
            if (GameObject.Find("ItemManager") == null)
            {
                GameObject obj = new GameObject("ItemManager");
                _inst = obj.AddComponent<ItemManager>();
                _inst.Init();
                return _inst;
            }
            else
            {
                // The found object's Init is not called here; if that object has no ItemManager
                // component, GetComponent yields null and so does this method.
                _inst = GameObject.Find("ItemManager").GetComponent<ItemManager>();
            }
        }
        return _inst;
    }

    // Use this for initialization
    void Start()
    {
    }

    public void Init()
    {
        if (isInit == true)
            return;
        //test - 초기화는 서버에서 받아야 한다. 게임시작과 동시에 서버에서 모든 아이템 리스트를 보내준 다음 그 리스트대로 초기화 해주는 방식이면 이 코드가 없어도 됨.

        stItemInfo itemInfo = new stItemInfo();

        // init job item - test - job 이 들어왔을 때 아이템 free를 선언해주는 방식 -> 이 코드는 없어도 됨. test코드.
        int itemID = 0;
        // One itemInfo variable is reused for every entry, so fields not set again before an Add
        // keep what the previous entry gave them: the reels and clothes keep durability 150 and
        // needLevel 1, and the rods are added before any prefabName is set.
        itemInfo.durability = 150;
        itemInfo.name = "기본낚시대-1";
        itemInfo.needLevel = 1;
        itemList.Add(itemID, itemInfo);

        itemInfo.durability = 150;
        itemInfo.name = "기본낚시대-2";
        itemInfo.needLevel = 1;
        itemID++;
        itemList.Add(itemID, itemInfo);

        itemInfo.durability = 150;
        itemInfo.name = "기본낚시대-3";
        itemInfo.needLevel = 1;
        itemID++;
        itemList.Add(itemID, itemInfo);

        //릴 테스트
        itemInfo.name = "Reel default";
        itemInfo.prefabName = "Reel_Default";
        itemID = 1000;
        itemList.Add(itemID, itemInfo);

        itemInfo.name = "Reel default";
        itemInfo.prefabName = "Reel_Default";
        itemID = 1001;
        itemList.Add(itemID, itemInfo);

        // 상의 테스트
        itemInfo.name = "F_Upper_001";
        itemInfo.prefabName = "F_Upper_001";
        itemID = 10000;
        itemList.Add(itemID, itemInfo);

        itemInfo.name = "F_Upper_002";
        itemInfo.prefabName = "F_Upper_002";
        itemID = 10001;
        itemList.Add(itemID, itemInfo);

        // 하의 테스트
        itemInfo.name = "Default Lower 1";
        itemInfo.prefabName = "F_Lower_001";
        itemID = 20000;
        itemList.Add(itemID, itemInfo);

        itemInfo.name = "Default Lower 2";
        itemInfo.prefabName = "F_Lower_002";
        itemID = 20001;
        itemList.Add(itemID, itemInfo);

        // 얼굴 테스트
        itemInfo.name = "Default Face 1";
        itemInfo.prefabName = "F_Face_001";
        itemID = 30000;
        itemList.Add(itemID, itemInfo);

        itemInfo.name = "Default Face 2";
        itemInfo.prefabName = "F_Face_002";
        itemID = 30001;
        itemList.Add(itemID, itemInfo);

        isInit = true;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Release()
    {
        // Clears the entries but leaves isInit true, so a later Init returns at once and the table
        // stays empty.
        itemList.Clear();
    }

    public bool GetItem(int id, ref stItemInfo item)
    {
        // On a missing id the method returns false and leaves item as the caller passed it.
        if (itemList.ContainsKey(id) == false)
        {
            return false;
        }

        item = itemList[id];
        return true;
    }
}

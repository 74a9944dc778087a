/*
 * Holds one player's client-side state: an equipment slot array, per-category bag lists, money,
 * stat totals built from equipped gear, fish-tank and aquarium data, event info and aquarium
 * nicknames. Server item records (_FISHING_ITEM) come in through SetItemList, UpdateItem and Wear.
 * Each is wrapped in a GameItem with its master data from ItemData, then stored either in
 * m_itemSlot at its slot index or in the bag list that ItemData's type tests pick. SetSlot, Wear
 * and UpdateItem on an equipped item call UpdateSpec, which rebuilds every m_spec total from the
 * slots. Wear, _DebugWearReq and the harvest checks go through GameGlobal.me rather than this
 * instance, so they act on that global user.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

public class NetUser
{
    /// <summary>
    /// Bag kinds tested by CanExtendSlot. The first four values run 0 to 3 and FISHBAGTYPE_PARTSBAG
    /// jumps to 19, so the values are not a dense range and cannot size or index an array.
    /// </summary>
    public enum BAG
    {
        FISHBAGTYPE_FISHTANK = 0,       // 어항, 키이퍼넷
        FISHBAGTYPE_FISHBAG,        // 물고기 가방
        FISHBAGTYPE_FISHCONSUMEBAG,     // 소모품 가방
        FISHBAGTYPE_GENERALBAG,     // 기타 가방
        FISHBAGTYPE_PARTSBAG = 19,      // 방치기계 가방
    };

    // 성별 TAG
    public enum GENDER { BOY, GIRL };

    public bool m_bIsSetCharacter;


    /// <summary>
    /// Upper limits for bag growth, read only by CanExtendSlot against the current sizes held in
    /// m_userInfo. AddToList and the CheckFull_ methods enforce the current sizes in m_userInfo,
    /// not these limits.
    /// </summary>
    public int m_nMaxFishTankSize;
    public int m_nMaxFishBagSize;
    public int m_nMaxFishItemBagSize;
    public int m_nMaxAquariumCount;
    public int m_nMaxGeneralBagSize;
    public int m_nMaxPartsBagSize;

    public CYLERIX_LBBY_CharMastInfoListToC m_charMastInfo;

    public Texture2D m_photo;

    /// <summary>
    /// Every unequipped item sits in one of these five lists. AddToList and RemoveFromList choose
    /// the list by testing IsTypeFish, IsTypeFishConsume, IsTypeGeneral and IsTypeParts in that
    /// order, and send anything that matches none of them to m_itemListEtc.
    /// </summary>
    public List<GameItem> m_itemListFish = new List<GameItem>();
    public List<GameItem> m_itemListFishConsume = new List<GameItem>();
    public List<GameItem> m_itemListGeneral = new List<GameItem>();
    public List<GameItem> m_itemListParts = new List<GameItem>();
    /// <summary>
    /// Catch-all list for items that match none of the four type tests. AddToList sets no capacity
    /// limit for it. FindItem_List searches it, but IsExist_List and GetRemain_/CheckFull_ do not
    /// cover it.
    /// </summary>
    public List<GameItem> m_itemListEtc = new List<GameItem>();


    /// <summary>
    /// Equipped items, indexed by (int)ITEM_SLOT and sized ITEM_SLOT.MAX; null marks an empty slot.
    /// SetSlot stores an item at the slot index and writes that index into its m_item.nEqipSlot.
    /// RemoveFromSlot later reads nEqipSlot to find the index again, so the two must stay in
    /// agreement.
    /// </summary>
    public GameItem[] m_itemSlot = new GameItem[(int)ITEM_SLOT.MAX];

    /// <summary>
    /// Stat totals over equipped items, held as SecInt. UpdateSpec zeroes all eighteen and rebuilds
    /// them from m_itemSlot. A value written here directly lasts only until the next UpdateSpec,
    /// which SetSlot, Wear and UpdateItem on an equipped item trigger.
    /// </summary>
    public SecInt m_specGongGyeokRyeok = (SecInt)0;	//G 공격력
    public SecInt m_specHoePi = (SecInt)0;	//Hp 회피력
    public SecInt m_specChiMyeongTa = (SecInt)0;	//C 치명타
    public SecInt m_specChiMyeongTaYul = (SecInt)0;	//CR 치명타율
    public SecInt m_specDaeMulRyeok = (SecInt)0;	//BR 대물력
    public SecInt m_specHaengUnRyeok = (SecInt)0;	//F 행운력
    public SecInt m_specChuGaExp = (SecInt)0;	//EP 추가경험치
    public SecInt m_specChuGaGold = (SecInt)0;	//MR 추가소지금액
    public SecInt m_specStunChance = (SecInt)0;	//Stun 기절 확률
    public SecInt m_specTimeUp = (SecInt)0;	//Timeup 입질시간
    public SecInt m_specPoisonChance = (SecInt)0;	//P 중독확률
    public SecInt m_specPoisonDamage = (SecInt)0;  // 중독 피해
    /// <summary>
    /// UpdateSpec takes these three machine totals and the three rate totals below from master data
    /// only. It does so even when the equipped item has its own record.
    /// </summary>
    public SecInt m_specMachRareDo = (SecInt)0; // 기계 레어도
    public SecInt m_specMachJamsu = (SecInt)0; // 기계 잠수
    public SecInt m_specMachSpeed = (SecInt)0; // 기계 속도
    public SecInt m_specGongKyeokRyeokRate = (SecInt)0; // TOTAL_ATTACK 공격률
    public SecInt m_specHeartAppearRate = (SecInt)0; // VITAL_HEART_NOTE 하트 출현 배율
    public SecInt m_specChiMyeongTaRate = (SecInt)0; // VITAL_TOTAL_CRITICAL 치명타 배율

    public User m_user = new User();

    /// <summary>
    /// Server profile that the rest of the class reads and writes in place: level, gender, money,
    /// bag and tank sizes, the fish tank list, the aquarium list and the profile aquarium seq.
    /// </summary>
    public _FISHING_UserInfo m_userInfo = new _FISHING_UserInfo();

    public CYLERIX_FISHING_EventUserInfoToC m_eventUserInfo = new CYLERIX_FISHING_EventUserInfoToC();
    /// <summary>
    /// Linear scan of vecEventUserInfo that returns the first entry whose nType equals type. If
    /// several entries share a type, later ones are never returned; an unknown type gives null.
    /// </summary>
    public _FISHING_EventUserInfo GetEvent(int type)
    {
        foreach (_FISHING_EventUserInfo info in m_eventUserInfo.vecEventUserInfo)
        {
            if (type == info.nType)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// An item passes when its required level is at or below the user's level. For example, an item
    /// with nLevel 5 passes for a level-5 user and fails for a level-4 user.
    /// </summary>
    public bool CheckLevel(_FISHING_ITEM_MAST item)
    {
        if (item.nLevel <= m_userInfo.nLevel)
            return true;
        return false;
    }



    public LinkedList<_FISHING_AchieveInfo> m_lstAchievedInfo = new LinkedList<_FISHING_AchieveInfo>();

    /// <summary>
    /// Returns the first fish-tank entry whose caught fish has this type, or null if there is none.
    /// </summary>
    public _FishTankFishInfo FindFishInFishTankByType(int type)
    {
        foreach (_FishTankFishInfo tank in m_userInfo.lstFishTank)
        {
            if (tank.fishInfo.nFishType == type)
                return tank;
        }
        return null;
    }

    /// <summary>
    /// Matches on the per-instance seq and skips empty slots. Wear uses it to locate the items a
    /// server record takes off.
    /// </summary>
    public GameItem FindItem_Slot(long seq)
    {
        for (int i = 0; i < this.m_itemSlot.Length; i++)
        {
            if (this.m_itemSlot[i] != null && this.m_itemSlot[i].GetSeq() == seq)
            {
                return this.m_itemSlot[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Seq lookup across all five bag lists, searched in this order: consume, fish, general, parts,
    /// etc. The first match is returned and null means the seq is in no list.
    /// </summary>
    public GameItem FindItem_List(long seq)
    {
        foreach (GameItem i in this.m_itemListFishConsume)
        {
            if (i.GetSeq() == seq)
            {
                return i;
            }
        }
        foreach (GameItem i in this.m_itemListFish)
        {
            if (i.GetSeq() == seq)
            {
                return i;
            }
        }
        foreach (GameItem i in this.m_itemListGeneral)
        {
            if (i.GetSeq() == seq)
            {
                return i;
            }
        }
        foreach (GameItem i in this.m_itemListParts)
        {
            if (i.GetSeq() == seq)
            {
                return i;
            }
        }
        foreach (GameItem i in this.m_itemListEtc)
        {
            if (i.GetSeq() == seq)
            {
                return i;
            }
        }

        return null;
    }

    /// <summary>
    /// Looks in the slots before the lists, so an equipped item is found without scanning the bags.
    /// UpdateItem and Remove(long) depend on this seq lookup.
    /// </summary>
    public GameItem FindItem(long seq)
    {
        GameItem gi = FindItem_Slot(seq);
        if (gi == null)
        {
            gi = FindItem_List(seq);
        }
        return gi;
    }




    /// <summary>
    /// Item-id (kind) lookup, unlike FindItem's seq lookup, and it checks the lists before the
    /// slots. With one copy of an id in a bag and another equipped, the bag copy is returned.
    /// </summary>
    public GameItem IsExist(long id)
    {
        GameItem gi = IsExist_List(id);
        if (gi != null)
        {
            return gi;
        }

        gi = IsExist_Slot(id);
        if (gi != null)
        {
            return gi;
        }

        return null;
    }

    /// <summary>
    /// Matches on item id, so it tells whether any item of that kind is equipped. HasFullSet uses
    /// it to test set members by id.
    /// </summary>
    public GameItem IsExist_Slot(long id)
    {
        for (int i = 0; i < this.m_itemSlot.Length; i++)
        {
            if (this.m_itemSlot[i] == null)
            {
                continue;
            }

            if (this.m_itemSlot[i].GetID() == id)
            {
                return this.m_itemSlot[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Searches the consume, fish, general and parts lists in that order; m_itemListEtc is not
    /// among them.
    /// </summary>
    public GameItem IsExist_List(long id)
    {
        foreach (GameItem i in this.m_itemListFishConsume)
        {
            if (i.GetID() == id)
            {
                return i;
            }
        }
        foreach (GameItem i in this.m_itemListFish)
        {
            if (i.GetID() == id)
            {
                return i;
            }
        }
        foreach (GameItem i in this.m_itemListGeneral)
        {
            if (i.GetID() == id)
            {
                return i;
            }
        }
        foreach (GameItem i in this.m_itemListParts)
        {
            if (i.GetID() == id)
            {
                return i;
            }
        }

        return null;
    }

    // 가지고 있는 remain 의 합 구하기
    public int GetItemRemainCount(long id)
    {
        // Chooses the single list whose type test matches first, in the same order AddToList uses.
        // Only that list is summed, so equipped copies of the id add nothing to the result.
        List<GameItem> list = null;

        if (ItemData.IsTypeFish(id) == true)
        {
            list = this.m_itemListFish;
        }
        else if (ItemData.IsTypeFishConsume(id) == true)
        {
            list = this.m_itemListFishConsume;
        }
        else if (ItemData.IsTypeGeneral(id) == true)
        {
            list = this.m_itemListGeneral;
        }
        else if (ItemData.IsTypeParts(id) == true)
        {
            list = this.m_itemListParts;
        }
        else
        {
            list = this.m_itemListEtc;
        }

        int num = 0;
        // Adds nRemainCount from every entry of this id. Two stacks holding 30 and 12 give 42.
        foreach (GameItem gi in list)
        {
            if (gi.GetID() == id)
            {
                num += gi.m_item.nRemainCount;
            }
        }

        return num;
    }

    /// <summary>
    /// Starts with every equipment slot empty.
    /// </summary>
    public NetUser()
    {
        for (int i = 0; i < this.m_itemSlot.Length; i++)
        {
            this.m_itemSlot[i] = null;
        }
    }

    /// <summary>
    /// Empties all bags and slots. It does not call UpdateSpec, so the m_spec totals keep their old
    /// values until something recomputes them.
    /// </summary>
    public void ClearItem()
    {
        this.m_itemListFish.Clear();
        this.m_itemListFishConsume.Clear();
        this.m_itemListGeneral.Clear();
        this.m_itemListParts.Clear();
        this.m_itemListEtc.Clear();

        for (int i = 0; i < this.m_itemSlot.Length; i++)
        {
            this.m_itemSlot[i] = null;
        }
    }

    /// <summary>
    /// Unequips whatever sits in this slot. The slot must hold an item, because the result of
    /// GetSlot is passed straight to ResetSlot. ResetSlot runs before the slot entry is cleared, so
    /// the item's nEqipSlot reads 0 once it lives in a list.
    /// </summary>
    public GameItem ToListFromSlot(ITEM_SLOT slot)
    {
        GameItem gi = GetSlot(slot);

        ResetSlot(gi);

		AddToList(gi);

        m_itemSlot[(int)slot] = null;

        return gi;
    }

    /// <summary>
    /// Finds the slot through the item's own GetSlot and discards the returned item.
    /// </summary>
    public void ToListFromSlot(GameItem item)
    {
        GameItem gi = ToListFromSlot(item.GetSlot());
    }

    /// <summary>
    /// Removes gi from its bag, then lets SetSlot pick the slot and equip it. Any item SetSlot
    /// displaces is put back into a bag and returned; null means the slot was empty. Removing first
    /// frees a bag place, so in a full bag the displaced item can take that place.
    /// </summary>
    public GameItem ToSlotFromList(GameItem gi)
    {
        RemoveFromList(gi);

        GameItem temp = SetSlot(gi);
        if (temp != null)
        {
            AddToList(temp);
        }

        return temp;
    }

    /// <summary>
    /// Overwrites both balances in m_userInfo.
    /// </summary>
    public void MoneySet(long game, long cash)
    {
        this.m_userInfo.llGameMoney = game;
        this.m_userInfo.llCashMoney = cash;
    }

    public void MoneySetGame(long game)
    {
        this.m_userInfo.llGameMoney = game;
    }

    public void MoneySetCash(long cash)
    {
        this.m_userInfo.llCashMoney = cash;
    }

    /// <summary>
    /// Adds to the stored balance, so a negative argument subtracts. A balance of 1000 with an
    /// argument of -300 becomes 700.
    /// </summary>
    public void MoneyAddGame(long game)
    {
        this.m_userInfo.llGameMoney += game;
    }

    public void MoneyAddCash(long cash)
    {
        this.m_userInfo.llCashMoney += cash;
    }

    /// <summary>
    /// The getters read m_userInfo directly, so they reflect every setter at once.
    /// </summary>
    public long MoneyGetGame()
    {
        return this.m_userInfo.llGameMoney;
    }

    public long MoneyGetCash()
    {
        return this.m_userInfo.llCashMoney;
    }


    // NetUser
    public static LinkedList<_FISHING_ITEM> _DebugWearReq(GameItem gi)
    {
        // Builds the records a server would send back for toggling gi, using GameGlobal.me's
        // slots. The result feeds Wear, which treats a record with nEqipSlot 0 as taking an item
        // off.
        LinkedList<_FISHING_ITEM> listItem = new LinkedList<_FISHING_ITEM>();

        // An equipped item gets one record with ITEM_SLOT.NONE, which unequips it.
        if (gi.HasSlot() == true)
        {
            // 슬롯 -> 인벤
            _FISHING_ITEM fi = ItemData._DebugCreateItem(
                gi.GetID(), gi.GetSeq(), ITEM_SLOT.NONE,
                (long)gi.m_item.dRefundPrice, (long)gi.m_item.llFixGameMoneyPrice);
            listItem.AddLast(fi);
        }
        else
        {
            // 인벤 -> 슬롯
            _FISHING_ITEM fi = ItemData._DebugCreateItem(
                gi.GetID(), gi.GetSeq(), GameGlobal.me.GetSlot2Go(gi.GetID()),
                (long)gi.m_item.dRefundPrice, (long)gi.m_item.llFixGameMoneyPrice);
            listItem.AddLast(fi);

            // 있으면 슬롯에서 내리기
            GameItem gi2 = GameGlobal.me.GetSlot(GameGlobal.me.GetSlot2Go(gi.GetID()));
            // The item now in the target slot gets a take-off record. GetSlot2Go returns PET_1
            // when both pet slots are full, so equipping a third pet removes the PET_1 pet.
            if (gi2 != null)
            {
                _FISHING_ITEM fi2 = ItemData._DebugCreateItem(
                    gi2.m_item.llItemId, gi2.m_item.llItemSeq, ITEM_SLOT.NONE,
                    (long)gi2.m_item.dRefundPrice, (long)gi2.m_item.llFixGameMoneyPrice);
                listItem.AddLast(fi2);
            }

            // 의상 세트 -> 하의까지 내림
            if (ItemData.IsClothSet(gi.GetID()) == true)
            {
                // Equipping a cloth set also removes the bottom. For example, with a top in
                // CLOTH_TOP_SET and a bottom in CLOTH_BOTTOM, equipping a set yields three
                // records: the set to CLOTH_TOP_SET, the old top to NONE and the bottom to NONE.
                gi2 = GameGlobal.me.GetSlot(ITEM_SLOT.CLOTH_BOTTOM);
                if (gi2 != null)
                {
                    _FISHING_ITEM fi3 = ItemData._DebugCreateItem(
                        gi2.m_item.llItemId, gi2.m_item.llItemSeq, ITEM_SLOT.NONE,
                        (long)gi2.m_item.dRefundPrice, (long)gi2.m_item.llFixGameMoneyPrice);
                    listItem.AddLast(fi3);
                }
            }
            // 하의 -> 상의 세트인 경우까지 내림
            else if (ItemData.IsClothBottom(gi.GetID()) == true)
            {
                // Equipping a bottom removes the item in CLOTH_TOP_SET only if that item is a set;
                // a plain top stays on.
                gi2 = GameGlobal.me.GetSlot(ITEM_SLOT.CLOTH_TOP_SET);
                if (gi2 != null && ItemData.IsClothSet(gi2.GetID()) == true)
                {
                    _FISHING_ITEM fi3 = ItemData._DebugCreateItem(
                        gi2.m_item.llItemId, gi2.m_item.llItemSeq, ITEM_SLOT.NONE,
                        (long)gi2.m_item.dRefundPrice, (long)gi2.m_item.llFixGameMoneyPrice);
                    listItem.AddLast(fi3);
                }
            }
        }

        return listItem;
    }

    /// <summary>
    /// Applies a batch of server records in two passes. Pass one takes off every record with
    /// nEqipSlot 0. Pass two equips the rest with ToSlotFromList. The items taken off are put into
    /// bags only at the end, after pass two has pulled the newly equipped items out of their bags.
    /// For a rod swap with the bag at 5 of 5, the new rod leaves (4 of 5) and the old rod then fits
    /// (5 of 5).
    /// </summary>
    public void Wear(LinkedList<_FISHING_ITEM> listItem)
    {
		// Passes the incoming records to ItemData's debug printer.
		ItemData._DebugPrint(listItem);
        // 슬롯 -> 가방 처리한 것들 세이브
        LinkedList<GameItem> listSlot2Bag = new LinkedList<GameItem>();

        // Unequip pass. It must run before the equip pass, so that the target slots are empty when
        // SetSlot runs and the old items are not handed back as displaced.
        foreach (_FISHING_ITEM fi in listItem)
        {
            // 인벤 -> 슬롯
            if (fi.nEqipSlot == 0)
            {
                // Every take-off record must name an equipped seq. A seq found in no slot passes
                // null to RemoveFromSlot.
                GameItem gi = GameGlobal.me.FindItem_Slot(fi.llItemSeq);
                
                // 슬롯에서 빼고
                GameGlobal.me.RemoveFromSlot(gi);
                
                // 슬롯 해제
                ResetSlot(gi);
                
                // RemoveFromSlot runs while the old record still carries the slot index. Only
                // after that is the server record swapped in, and the item is held back in
                // listSlot2Bag rather than added to a bag yet.
                gi.m_item = fi;
                listSlot2Bag.AddLast(gi);
            }
        }

        // Equip pass: each remaining record names an item that must be in a bag list, found by
        // seq.
        foreach (_FISHING_ITEM fi in listItem)
        {
            if (fi.nEqipSlot != 0)
            {
                GameItem giList = GameGlobal.me.FindItem_List(fi.llItemSeq);          // 리스트에 있던 것 찾기
                GameItem giSlot = GameGlobal.me.ToSlotFromList(giList);           // 슬롯에 넣기
                // The server record replaces the one SetSlot just stamped with the slot index, so
                // from here on nEqipSlot is the server's value.
                giList.m_item = fi;
            }
        }

        // Bags get the items taken off only now. The final UpdateSpec matters when the batch only
        // takes items off, because then no SetSlot call has refreshed the totals.
        foreach (GameItem gi in listSlot2Bag)
        {
            GameGlobal.me.AddToList(gi);
        }

		// 혹시 착용해서 spec 이 바뀔 수 있으니
        UpdateSpec();
    }

    /// <summary>
    /// Full reload: clears everything, wraps each record, equips records for which HasSlot is true,
    /// and sends the rest to bags by type. Each SetSlot recomputes the spec, so the totals match
    /// the slots once the last equipped record is placed.
    /// </summary>
    public void SetItemList(LinkedList<_FISHING_ITEM> itemList)
    {
        ClearItem();
        foreach (_FISHING_ITEM fi in itemList)
        {
            GameItem gi = CreateItem(fi);

            // Equipped records keep their own slot, because SetSlot uses gi.GetSlot() rather than
            // GetSlot2Go when HasSlot is true.
            if (gi.HasSlot() == true)
            {
                GameItem temp = SetSlot(gi);
            }
            else
            {
                AddToList(gi);
            }
        }
    }

    /// <summary>
    /// Pairs the record with its master entry, looked up by llItemId, and keeps the record object
    /// itself without copying it.
    /// </summary>
    protected GameItem CreateItem(_FISHING_ITEM item)
    {
        GameItem gi = new GameItem();
        gi.m_itemMaster = ItemData.Get(item.llItemId);
        gi.m_item = item;

        return gi;
    }

    /// <summary>
    /// Merges one server record by seq. An unknown seq becomes a new GameItem placed in a bag
    /// through AddToList, whatever its nEqipSlot says. A known item with a count that the new
    /// record shows empty is removed and null is returned. Any other known item takes the new
    /// record, and the spec is rebuilt if it is equipped.
    /// </summary>
    public GameItem UpdateItem(_FISHING_ITEM item)
    {
        GameItem gi = FindItem(item.llItemSeq);
        if (gi == null)
        {
            gi = CreateItem(item);
            AddToList(gi);
        }
        else
        {
            // Only items whose master has a count are dropped at empty; other items keep their
            // record even if it reads empty.
            if (ItemData.HasCount(gi.m_itemMaster) && ItemData.IsEmptyCount(item))
            {
                Remove(gi);
                gi = null;
            }
            else
            {
                gi.m_item = item;
                if (gi.HasSlot())
                {
                    UpdateSpec();
                }
            }
        }

        return gi;
    }

    /// <summary>
    /// The seq must exist, since FindItem's null result is passed straight to Remove(GameItem).
    /// </summary>
    public void Remove(long seq)
    {
        GameItem gi = FindItem(seq);
        Remove(gi);
    }

    /// <summary>
    /// Removes from the slot or from the list depending on HasSlot. It leaves the m_spec totals as
    /// they were.
    /// </summary>
    public void Remove(GameItem gi)
    {
        if (gi.HasSlot() == true)
        {
            RemoveFromSlot(gi);
        }
        else
        {
            RemoveFromList(gi);
        }
    }
    /// <summary>
    /// Finds the slot from the item's own nEqipSlot instead of searching the array, so callers must
    /// run it before ResetSlot zeroes that field. Wear keeps this order.
    /// </summary>
    public void RemoveFromSlot(GameItem gi)
    {
        ITEM_SLOT slot = (ITEM_SLOT)gi.m_item.nEqipSlot;                              // 어떤 슬롯에 있었는지
        GameItem temp = GetSlot(slot);                                            // 슬롯에서 빼기

        m_itemSlot[(int)slot] = null;

    }
    /// <summary>
    /// Uses the same type-test order as AddToList, so the item is looked for in the list it went
    /// into. List.Remove returns false and changes nothing when the item is not there.
    /// </summary>
    public void RemoveFromList(GameItem gi)
    {
		if (ItemData.IsTypeFish(gi.GetID()) == true)
        {
            m_itemListFish.Remove(gi);
        }
        else if (ItemData.IsTypeFishConsume(gi.GetID()) == true)
        {
            m_itemListFishConsume.Remove(gi);
        }
        else if (ItemData.IsTypeGeneral(gi.GetID()) == true)
        {
            m_itemListGeneral.Remove(gi);
        }
        else if (ItemData.IsTypeParts(gi.GetID()) == true)
        {
            m_itemListParts.Remove(gi);
        }
        else
        {
            m_itemListEtc.Remove(gi);
        }
    }

    /// <summary>
    /// Each typed bag holds up to the matching m_userInfo size, checked by its CheckFull_ method.
    /// When the bag is full the item is not added and nothing tells the caller; with nFishBagSize 5
    /// and five fish stored, a sixth fish is not added.
    /// </summary>
    public void AddToList(GameItem item)
    {
        if (ItemData.IsTypeFish(item.m_itemMaster.llItemId) == true)
        {
			if (CheckFull_FishBag() == false) 
			{
				m_itemListFish.Add (item);
			}
        }
        else if (ItemData.IsTypeFishConsume(item.m_itemMaster.llItemId) == true)
        {
			if (CheckFull_FishConsumeBag() == false) 
			{
				m_itemListFishConsume.Add (item);
			}
        }
        else if (ItemData.IsTypeGeneral(item.m_itemMaster.llItemId) == true)
        {
			if (CheckFull_GeneralBag() == false) 
			{
				m_itemListGeneral.Add (item);
			}                
        }
        else if (ItemData.IsTypeParts(item.m_itemMaster.llItemId) == true)
        {
			if (CheckFull_PartsBag() == false) 
			{
				m_itemListParts.Add (item);
			}        
        }
        else
        {
            // Items of no listed type go to m_itemListEtc with no size check.
            m_itemListEtc.Add(item);
        }
    }

    /// <summary>
    /// Direct array read; an empty slot gives null.
    /// </summary>
    public GameItem GetSlot(ITEM_SLOT slot)
    {
        return m_itemSlot[(int)slot];
    }

    /// <summary>
    /// Maps an item id to the slot it should occupy. The tests run in this order and the first
    /// match wins, so an id that satisfied two kind tests would go to the earlier slot.
    /// </summary>
    public ITEM_SLOT GetSlot2Go(long id)
    {
        if (ItemData.IsKindRod(id))
        {
            return ITEM_SLOT.ROD;
        }
        if (ItemData.IsKindFloat(id) == true)
        {
            return ITEM_SLOT.FLOAT;
        }
        if (ItemData.IsKindBait(id) == true)
        {
            return ITEM_SLOT.BAIT;
        }
        if (ItemData.IsKindLine(id) == true)
        {
            return ITEM_SLOT.LINE;
        }
        if (ItemData.IsKindSupplement(id) == true)
        {
            return ITEM_SLOT.SUPPLEMENT;
        }
        if (ItemData.IsKindPasteBait(id) == true)
        {
            return ITEM_SLOT.PASTEBAIT;
        }
        if (ItemData.IsHair(id) == true)
        {
            return ITEM_SLOT.HAIR;
        }
        if (ItemData.IsKindAccessory(id) == true)
        {
            return ITEM_SLOT.ACCESSORY;
        }
        // Sets and tops share CLOTH_TOP_SET, which is why equipping one displaces the other.
        if (ItemData.IsClothSet(id) == true || ItemData.IsClothTop(id) == true)
        {
            return ITEM_SLOT.CLOTH_TOP_SET;
        }
        if (ItemData.IsClothBottom(id) == true)
        {
            return ITEM_SLOT.CLOTH_BOTTOM;
        }
        // A pet takes PET_1 if that slot is empty, otherwise PET_2 if that is empty. With both
        // full it returns PET_1, so the PET_1 pet is replaced.
        if (ItemData.IsKindPet(id) == true)
        {

            if (GetSlot(ITEM_SLOT.PET_1) == null)
            {
                return ITEM_SLOT.PET_1;
            }
            else if (GetSlot(ITEM_SLOT.PET_2) == null)
            {
                return ITEM_SLOT.PET_2;
            }

            return ITEM_SLOT.PET_1;
        }

        // Ids that match no kind give ITEM_SLOT.NONE.
        return ITEM_SLOT.NONE;
    }

    /// <summary>
    /// Equips gi and returns the previous occupant, which has its nEqipSlot reset but is not placed
    /// anywhere; the caller must store it. ToSlotFromList puts it back in a bag. Equipping a new
    /// rod over an old one leaves the old rod with nEqipSlot 0 as the return value and the new rod
    /// at ITEM_SLOT.ROD.
    /// </summary>
    protected GameItem SetSlot(GameItem gi)
    {
        ITEM_SLOT slot;
        // An item whose record already names a slot keeps it. SetItemList depends on this so that
        // server-reported slots are honoured.
        if (gi.HasSlot() == true)
        {
            slot = gi.GetSlot();
        }
        else
        {
            // 가방 -> 슬롯
            slot = GetSlot2Go(gi.m_itemMaster.llItemId);
        }

        GameItem temp = m_itemSlot[(int)slot];

        if (temp != null)
        {
            ResetSlot(temp);
        }
        // Writes the index into the record so that RemoveFromSlot and HasSlot see the same slot as
        // the array.
        gi.m_item.nEqipSlot = (int)slot;
        m_itemSlot[(int)slot] = gi;
        // Recomputes the totals immediately, so every equip is reflected without a separate call.
        UpdateSpec();

        return temp;
    }

    /// <summary>
    /// Marks the item as not equipped by zeroing nEqipSlot. It does not touch m_itemSlot, so
    /// callers clear the array entry themselves.
    /// </summary>
    protected void ResetSlot(GameItem gi)
    {
        gi.m_item.nEqipSlot = 0;
    }

    /// <summary>
    /// Rebuilds every stat total from scratch. Each occupied slot adds its own values, and one full
    /// set bonus is added at most once. Recomputing fully means a total can never keep a stale
    /// contribution from an item that has been unequipped.
    /// </summary>
    public void UpdateSpec()
    {
        this.m_specGongGyeokRyeok = (SecInt)0;
        this.m_specHoePi = (SecInt)0;
        this.m_specChiMyeongTa = (SecInt)0;
        this.m_specChiMyeongTaYul = (SecInt)0;
        this.m_specDaeMulRyeok = (SecInt)0;
        this.m_specHaengUnRyeok = (SecInt)0;
        this.m_specChuGaExp = (SecInt)0;
        this.m_specChuGaGold = (SecInt)0;
        this.m_specStunChance = (SecInt)0;
        this.m_specTimeUp = (SecInt)0;
        this.m_specPoisonChance = (SecInt)0;
        this.m_specPoisonDamage = (SecInt)0;

        this.m_specMachRareDo = (SecInt)0;
        this.m_specMachJamsu = (SecInt)0;
        this.m_specMachSpeed = (SecInt)0;

        this.m_specGongKyeokRyeokRate = (SecInt)0;
        this.m_specHeartAppearRate = (SecInt)0;
        this.m_specChiMyeongTaRate = (SecInt)0;

        // Tracks whether a set bonus has been added, so that a set whose pieces fill several slots
        // is not counted once per piece.
        bool hasSet = false;

        long setID;

        for (int i = 0; i < this.m_itemSlot.Length; i++)
        {
            if (this.m_itemSlot[i] == null)
            {
                continue;
            }

            // With a per-item record, the item's property values come through GetMasterProperty.
            // Without one, the raw master fields are used directly.
            if (this.m_itemSlot[i].m_item != null)
            {
                // An equipped item whose HP or count is used up contributes nothing. The continue
                // also skips its machine and rate values and the set check.
                if (ItemData.HasHP(this.m_itemSlot[i].m_itemMaster) && ItemData.IsEmptyHP(this.m_itemSlot[i].m_item))
                {
                    continue;
                }
                if (ItemData.HasCount(this.m_itemSlot[i].m_itemMaster) && ItemData.IsEmptyCount(this.m_itemSlot[i].m_item))
                {
                    continue;
                }

                this.m_specGongGyeokRyeok += (SecInt)this.m_itemSlot[i].GetMasterProperty(ITEM_PROPERTY.DEFAULT_DAMAGE);
                this.m_specHoePi += (SecInt)this.m_itemSlot[i].GetMasterProperty(ITEM_PROPERTY.MISS_COUNT);
                this.m_specChiMyeongTa += (SecInt)this.m_itemSlot[i].GetMasterProperty(ITEM_PROPERTY.CRITICAL_DAMAGE);
                this.m_specChiMyeongTaYul += (SecInt)this.m_itemSlot[i].GetMasterProperty(ITEM_PROPERTY.CRITICAL_CHANCE);
                this.m_specDaeMulRyeok += (SecInt)this.m_itemSlot[i].GetMasterProperty(ITEM_PROPERTY.BIG_FISH_CHANCE);
                this.m_specHaengUnRyeok += (SecInt)this.m_itemSlot[i].GetMasterProperty(ITEM_PROPERTY.FORTUNE);
                this.m_specChuGaExp += (SecInt)this.m_itemSlot[i].GetMasterProperty(ITEM_PROPERTY.ADDITION_EXP);
                this.m_specChuGaGold += (SecInt)this.m_itemSlot[i].GetMasterProperty(ITEM_PROPERTY.MONEY_RATIO);
                this.m_specStunChance += (SecInt)this.m_itemSlot[i].GetMasterProperty(ITEM_PROPERTY.STUN_CHANCE);
                this.m_specTimeUp += (SecInt)this.m_itemSlot[i].GetMasterProperty(ITEM_PROPERTY.TIME_UP);
                this.m_specPoisonChance += (SecInt)this.m_itemSlot[i].GetMasterProperty(ITEM_PROPERTY.POISON_CHANCE);
                this.m_specPoisonDamage += (SecInt)this.m_itemSlot[i].GetMasterProperty(ITEM_PROPERTY.POISON_DAMAGE);
            }
            else
            {
                // Fallback for a slot item with no record: the same twelve stats are read from
                // master fields.
                this.m_specGongGyeokRyeok += (SecInt)this.m_itemSlot[i].m_itemMaster.nDefaultDamage;
                this.m_specHoePi += (SecInt)this.m_itemSlot[i].m_itemMaster.nMissCount;
                this.m_specChiMyeongTa += (SecInt)this.m_itemSlot[i].m_itemMaster.nCriticalDamage;
                this.m_specChiMyeongTaYul += (SecInt)this.m_itemSlot[i].m_itemMaster.nCriticalChance;
                this.m_specDaeMulRyeok += (SecInt)this.m_itemSlot[i].m_itemMaster.nBigFishChance;
                this.m_specHaengUnRyeok += (SecInt)this.m_itemSlot[i].m_itemMaster.nFortune;
                this.m_specChuGaExp += (SecInt)this.m_itemSlot[i].m_itemMaster.nEP;
                this.m_specChuGaGold += (SecInt)this.m_itemSlot[i].m_itemMaster.nMoneyRatio;
                this.m_specStunChance += (SecInt)this.m_itemSlot[i].m_itemMaster.fStunChance;
                this.m_specTimeUp += (SecInt)this.m_itemSlot[i].m_itemMaster.nTimeup;
                this.m_specPoisonChance += (SecInt)this.m_itemSlot[i].m_itemMaster.fPoisonChance;
                this.m_specPoisonDamage += (SecInt)this.m_itemSlot[i].m_itemMaster.nPoisonDamage;
            }

			// The machine and rate totals come from the master for every contributing item,
			// whichever branch ran above.
			this.m_specMachRareDo += (SecInt)this.m_itemSlot[i].m_itemMaster.nAnesRareRatio;
            this.m_specMachJamsu  += (SecInt)this.m_itemSlot[i].m_itemMaster.nAnesPattern;
            this.m_specMachSpeed  += (SecInt)this.m_itemSlot[i].m_itemMaster.nAnesSpeed;

            this.m_specGongKyeokRyeokRate += (SecInt)this.m_itemSlot[i].m_itemMaster.nPowerUpTotalAttack;
            this.m_specHeartAppearRate    += (SecInt)this.m_itemSlot[i].m_itemMaster.nVitalHeartNote;
            this.m_specChiMyeongTaRate    += (SecInt)this.m_itemSlot[i].m_itemMaster.nVitalTotalCritical;

            // Items that belong to no set give an id that HasFullSet rejects, because the id is
            // not a key of m_dicSetMaster.
            setID = ItemData.GetSetValue(this.m_itemSlot[i].m_itemMaster);
            // The first slot whose set is complete adds the stats of that set's master entry.
            // hasSet then blocks any further bonus, including a second complete set in a later
            // slot. With a three-piece set all equipped, the bonus is added once, at the
            // lowest-indexed slot among the pieces.
            if (hasSet == false && HasFullSet(setID) == true)
            {
                _FISHING_ITEM_MAST item = ItemData.Get(setID);

                this.m_specGongGyeokRyeok += (SecInt)item.nDefaultDamage;
                this.m_specHoePi += (SecInt)item.nMissCount;
                this.m_specChiMyeongTa += (SecInt)item.nCriticalDamage;
                this.m_specChiMyeongTaYul += (SecInt)item.nCriticalChance;
                this.m_specDaeMulRyeok += (SecInt)item.nBigFishChance;
                this.m_specHaengUnRyeok += (SecInt)item.nFortune;
                this.m_specChuGaExp += (SecInt)item.nEP;
                this.m_specChuGaGold += (SecInt)item.nMoneyRatio;
                this.m_specStunChance += (SecInt)item.fStunChance;
                this.m_specTimeUp += (SecInt)item.nTimeup;
                this.m_specPoisonChance += (SecInt)item.fPoisonChance;
                this.m_specPoisonDamage += (SecInt)item.nPoisonDamage;

                this.m_specMachRareDo += (SecInt)item.nAnesRareRatio;
                this.m_specMachJamsu  += (SecInt)item.nAnesPattern;
                this.m_specMachSpeed  += (SecInt)item.nAnesSpeed;

                this.m_specGongKyeokRyeokRate += (SecInt)item.nPowerUpTotalAttack;
                this.m_specHeartAppearRate    += (SecInt)item.nVitalHeartNote;
                this.m_specChiMyeongTaRate    += (SecInt)item.nVitalTotalCritical;

                hasSet = true;
            }
        }
    }

    /// <summary>
    /// Checks GameGlobal.me's PET_1 and then PET_2, not this instance. It returns the first pet
    /// slot whose pet is GOLD or GOLD_SET, or NONE.
    /// </summary>
    public ITEM_SLOT HasHarvestGold()
    {
        ITEM_SLOT result = ITEM_SLOT.NONE;
        
        if (result == ITEM_SLOT.NONE)
        {
            GameItem itemPerson1 = GameGlobal.me.GetSlot(ITEM_SLOT.PET_1);
            if (itemPerson1 != null)
            {
                if (itemPerson1.GetPetType() == ITEM_PET_TYPE.GOLD || itemPerson1.GetPetType() == ITEM_PET_TYPE.GOLD_SET)
                {
                    result = ITEM_SLOT.PET_1;
                }
            }
        }
        
        if (result == ITEM_SLOT.NONE)
        {
            GameItem itemPerson2 = GameGlobal.me.GetSlot(ITEM_SLOT.PET_2);
            if (itemPerson2 != null)
            {
                if (itemPerson2.GetPetType() == ITEM_PET_TYPE.GOLD || itemPerson2.GetPetType() == ITEM_PET_TYPE.GOLD_SET)
                {
                    result = ITEM_SLOT.PET_2;
                }
            }
        }
        
        return result;
    }
    
    /// <summary>
    /// Same scan as HasHarvestGold but for SET or GOLD_SET pets. A GOLD_SET pet satisfies both
    /// checks.
    /// </summary>
    public ITEM_SLOT HasHarvestSet()
    {
        ITEM_SLOT result = ITEM_SLOT.NONE;
        
        if (result == ITEM_SLOT.NONE)
        {
            GameItem itemPerson1 = GameGlobal.me.GetSlot(ITEM_SLOT.PET_1);
            if (itemPerson1 != null)
            {
                if (itemPerson1.GetPetType() == ITEM_PET_TYPE.SET || itemPerson1.GetPetType() == ITEM_PET_TYPE.GOLD_SET)
                {
                    result = ITEM_SLOT.PET_1;
                }
            }
        }
        
        if (result == ITEM_SLOT.NONE)
        {
            GameItem itemPerson2 = GameGlobal.me.GetSlot(ITEM_SLOT.PET_2);
            if (itemPerson2 != null)
            {
                if (itemPerson2.GetPetType() == ITEM_PET_TYPE.SET || itemPerson2.GetPetType() == ITEM_PET_TYPE.GOLD_SET)
                {
                    result = ITEM_SLOT.PET_2;
                }
            }
        }
        
        return result;
    }

    /// <summary>
    /// A set counts as complete when every member suited to the user's gender is equipped, matched
    /// by item id. An id that is not in m_dicSetMaster gives false, and a set with an empty member
    /// list gives true.
    /// </summary>
    public bool HasFullSet(long setID)
    {
        bool hasFullSet = true;
        if ((ItemData.m_dicSetMaster.ContainsKey(setID)) == false)
        {					  									// 사용하는 SET 이 없을 경우
            hasFullSet = false;
        }
        else
        {
            List<_FISHING_ITEM_MAST> setItem = ItemData.m_dicSetMaster[setID];             // 셋 아이템 리스트 가져옴
            foreach (_FISHING_ITEM_MAST im in setItem)
            {                              
                // Gender-specific members that do not match nCharacterGender are ignored. For a
                // set listing a boy top, a girl top and a shared rod, a girl user needs only the
                // girl top and the rod equipped.
                if (ItemData.HasGender(im.llItemId) == true && ItemData.IsSameGender(im.llItemId, m_userInfo.nCharacterGender) == false)
                {
                    continue;       // 성별에 맞지 않는 것은 넘김
                }
                
                // A single missing member ends the search with false.
                if (IsExist_Slot(im.llItemId) == null)
                {		// 착용한 셋에 없을 경우
                    hasFullSet = false;
                    break;
                }
            }
        }
        return hasFullSet;
    }

    /// <summary>
    /// Full when the fish count reaches nAquariumSize. A size of 6 holding 6 fish gives true. An
    /// unknown seq gives false. This method scans listAquarium itself, so seq 0 is not filtered out
    /// here.
    /// </summary>
    public bool IsAquariumFull(long aquariumItemSeq)
    {
        foreach (var item in m_userInfo.listAquarium)
        {
            if (item.llItemSeq == aquariumItemSeq)
            {
                return (item.lstAquariumFishInfo.Count >= item.nAquariumSize);
            }
        }
        return false;
    }

    /// <summary>
    /// Free places left in the consume bag. The result goes negative if the list holds more than
    /// nFishItemBagSize; size 10 with 7 items gives 3.
    /// </summary>
    public int GetRemain_FishConsumeBag()
    {    
        int rem = this.m_userInfo.nFishItemBagSize - this.m_itemListFishConsume.Count;
        return rem;
    }

    public int GetRemain_GeneralBag()
    {
        int rem = this.m_userInfo.nGeneralBagSize - this.m_itemListGeneral.Count;
        return rem;
    }

    public int GetRemain_PartsBag()
    {
        int rem = this.m_userInfo.nPartsBagSize - this.m_itemListParts.Count;
        return rem;              
    }

    /// <summary>
    /// Chooses the CheckFull_ method by the master's type, in the same order as AddToList. Masters
    /// of no listed type keep the starting value and report true.
    /// </summary>
    public bool CheckFull_Bag(_FISHING_ITEM_MAST im)
    {
        bool fullState = true;     
        
        if (ItemData.IsTypeFish(im.llItemId) == true)
        {
            fullState = CheckFull_FishBag();
            
        }
        else if (ItemData.IsTypeFishConsume(im.llItemId) == true)
        {
            fullState = CheckFull_FishConsumeBag();

        }
        else if (ItemData.IsTypeGeneral(im.llItemId) == true)
        {
            fullState = CheckFull_GeneralBag();

        }
        else if (ItemData.IsTypeParts(im.llItemId) == true)
        {
            fullState = CheckFull_PartsBag();
        }
        else
        {
            // 기타
        }

        return fullState;
    }

    /// <summary>
    /// Returns true while lstFishTank.Count is below nFishTankSize and false once the count reaches
    /// it. A tank size of 10 gives true with 9 fish and false with 10.
    /// </summary>
    public bool CheckFull_Keepnet()
    {
        if (m_userInfo.lstFishTank.Count < m_userInfo.nFishTankSize)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Full once the list count reaches nFishItemBagSize. Size 5 gives true at 5 items and false at
    /// 4, and a size of 0 reports full even with no items. The next three methods follow the same
    /// rule for their own bags.
    /// </summary>
    public bool CheckFull_FishConsumeBag()
    {      

        if (this.m_userInfo.nFishItemBagSize <= this.m_itemListFishConsume.Count)
        {
			if(this.m_userInfo.nFishItemBagSize!=this.m_itemListFishConsume.Count){

			}
            return true;
        }

        return false;

    }

    public bool CheckFull_FishBag()
    {      

        if (this.m_userInfo.nFishBagSize <= this.m_itemListFish.Count)
        {
			if(this.m_userInfo.nFishBagSize!=this.m_itemListFish.Count){

			}
            return true;
        }

        return false;

    }

    public bool CheckFull_GeneralBag()
    {      

        if (this.m_userInfo.nGeneralBagSize <= this.m_itemListGeneral.Count)
        {
			if(this.m_userInfo.nGeneralBagSize!=this.m_itemListGeneral.Count){

			}
            return true;
        }

        return false;

    }


    public bool CheckFull_PartsBag()
    {      

        if (this.m_userInfo.nPartsBagSize <= this.m_itemListParts.Count)
        {
			if(this.m_userInfo.nPartsBagSize!=this.m_itemListParts.Count){

			}
            return true;
        }

        return false;
        
    }

    /// <summary>
    /// Counts equipped items whose master id passes the consume type test. The fish and general
    /// versions below differ only in the test.
    /// </summary>
    public int CountSlot_FishConsume()
    {
        int num = 0;
        for (int i = 0; i < this.m_itemSlot.Length; i++)
        {
            if (this.m_itemSlot[i] != null && ItemData.IsTypeFishConsume(this.m_itemSlot[i].m_itemMaster.llItemId) == true)
            {
                num++;
            }
        }

        return num;
    }

    public int CountSlot_Fish()
    {
        int num = 0;
        for (int i = 0; i < this.m_itemSlot.Length; i++)
        {
            if (this.m_itemSlot[i] != null && ItemData.IsTypeFish(this.m_itemSlot[i].m_itemMaster.llItemId) == true)
            {
                num++;
            }
        }
        return num;
    }

    public int CountSlot_General()
    {
        int num = 0;
        for (int i = 0; i < this.m_itemSlot.Length; i++)
        {
            if (this.m_itemSlot[i] != null && ItemData.IsTypeGeneral(this.m_itemSlot[i].m_itemMaster.llItemId) == true)
            {
                num++;
            }
        }

        return num;
    }

    /// <summary>
    /// Checks rod, line, float and bait in that order and returns the first problem found.
    /// ITEM_CHECK.OK means all four are equipped and usable.
    /// </summary>
    public ITEM_CHECK CheckEquipment()
    {
        GameItem gi = this.m_itemSlot[(int)ITEM_SLOT.ROD];
        if (gi == null)
        {
            return ITEM_CHECK.NO_ROD;
        }
        else if (gi.m_itemMaster.nHp == 0)
        {// ( FOREVER==-1, 하트가 다 소진된 경우 == 0 )
            return ITEM_CHECK.NO_ROD_HP;
        }

        // The rod check above reads nHp from the master, but this line check and the next two read
        // nRemainCount from the per-item record. A record count of -1 or above 0 passes, while 0
        // and anything below -1 fail.
        GameItem gi1 = this.m_itemSlot[(int)(ITEM_SLOT.LINE)];
        if (gi1 == null)
        {
            return ITEM_CHECK.NO_LINE;
        }
        else if ((gi1.m_item.nRemainCount == 0) 
                 || (gi1.m_item.nRemainCount < -1))
        {                                      // -1: forever, 개수가 다 소진된 경우 == 0
            return ITEM_CHECK.NO_HOOK_COUNT;
        }

        // A missing float gives NO_HOOK, and an empty float gives the same NO_HOOK_COUNT as an
        // empty line. The two cases cannot be told apart by the returned value.
        GameItem gi2 = this.m_itemSlot[(int)(ITEM_SLOT.FLOAT)];
        if (gi2 == null)
        {
            return ITEM_CHECK.NO_HOOK;
        }
        else if ((gi2.m_item.nRemainCount == 0) 
                 || (gi2.m_item.nRemainCount < -1))
        {                                      // -1: forever, 개수가 다 소진된 경우 == 0
            return ITEM_CHECK.NO_HOOK_COUNT;
        }

        // For example, with a rod at positive HP, line -1 and float 3, a bait count of 0 returns
        // NO_BAIT_COUNT.
        GameItem gi3 = this.m_itemSlot[(int)(ITEM_SLOT.BAIT)];
        if (gi3 == null)
        {
            return ITEM_CHECK.NO_BAIT;
        }
        else if ((gi3.m_item.nRemainCount == 0) 
                 || (gi3.m_item.nRemainCount < -1))
        {                                      // -1: forever, 개수가 다 소진된 경우 == 0
            return ITEM_CHECK.NO_BAIT_COUNT;	
        }

        // 아이템 장착을 했으면 OK를 리턴하고,
        return ITEM_CHECK.OK;
    }

    // 어항 관련
    public _FISHING_AquariumInfo GetAquariumInfoById(long itemId)
    {
        // Matches on the aquarium's item id (its kind). Several aquariums can share one id, as
        // GetAquariumCount shows, and only the first is returned, so use the seq lookup for a
        // particular aquarium.
        foreach (_FISHING_AquariumInfo info in m_userInfo.listAquarium)
        {
            if (info.llAquariumItemId == itemId)
            {
                return info;
            }
        }
        
        return null;
    }

    /// <summary>
    /// Finds one aquarium by its item seq, or null if none matches.
    /// </summary>
    public _FISHING_AquariumInfo GetAquariumInfoBySeq(long itemSeq)
    {
        // Returning early here means seq 0 is not found by GetAquariumNameBySeq, RemoveAquarium,
        // GetAquariumFish, RemoveAquariumFish or AddAquariumFish, since all of them go through
        // this method.
        if (itemSeq == 0)
        {
            // DefaultFishTankSeq
            return null;
        }

        foreach (_FISHING_AquariumInfo info in m_userInfo.listAquarium)
        {
            if (info.llItemSeq == itemSeq)
            {
                return info;
            }
        }

        return null;
    }

    /// <summary>
    /// Sale value of an aquarium: its llRefundGameMoney plus the nSalePrice of each fish inside. An
    /// unknown seq gives 0.
    /// </summary>
    public long GetAquariumSalePriceBySeq(long itemSeq)
    {
        long lTotalPrice = 0;
        foreach (var aquariumInfo in m_userInfo.listAquarium)
        {
            if (aquariumInfo != null
                && aquariumInfo.llItemSeq == itemSeq)
            {
                lTotalPrice = aquariumInfo.llRefundGameMoney;
                foreach (var fishtankfishInfo in aquariumInfo.lstAquariumFishInfo)
                {

					// A fish matches the type in GameGlobal.m_msgOneday is boosted by
					// nFishAddValueRatio percent.
					if (GameGlobal.m_msgOneday != null
					&& GameGlobal.m_msgOneday.nFishType == fishtankfishInfo.fishInfo.nFishType) {
						// Integer arithmetic that multiplies before dividing, so the result is
						// truncated. Price 1000 with ratio 25 gives 1250, and price 333 with ratio
						// 10 gives 36630 / 100 = 366.
						lTotalPrice += fishtankfishInfo.fishInfo.nSalePrice * (GameGlobal.m_msgOneday.nFishAddValueRatio + 100) / 100;
					}else{
						lTotalPrice += fishtankfishInfo.fishInfo.nSalePrice;
					}
                }
                // Only the first aquarium with this seq is priced.
                break;
            }
        }

        return lTotalPrice;
    }

    /// <summary>
    /// Returns the master item name of the aquarium. The literal fallback covers an unknown seq,
    /// seq 0 and a missing master entry.
    /// </summary>
    public string GetAquariumNameBySeq(long itemSeq)
    {
        var info = GetAquariumInfoBySeq(itemSeq);
        if (info != null)
        {
            var im = ItemData.Get(info.llAquariumItemId);
            if (im != null)
            {
                return im.strItemName;
            }
        }
        // 실패시 임시 이름 반환합니다.
        return "Aquarium";
    }

    /// <summary>
    /// Removes the aquarium from listAquarium only. Any nickname entry under the same seq stays
    /// until RemoveAquariumNickName is called.
    /// </summary>
    public bool RemoveAquarium(long itemSeq)
    {
        var info = GetAquariumInfoBySeq(itemSeq);
        if (info != null)
        {
            return m_userInfo.listAquarium.Remove(info);
        }
        return false;
    }

    /// <summary>
    /// Finds a fish by llFishSeq within one aquarium. It gives null when either the aquarium or the
    /// fish is not found.
    /// </summary>
    public _FishTankFishInfo GetAquariumFish(long aquaSeq, long fishSeq)
    {
        var info = GetAquariumInfoBySeq(aquaSeq);
        if (info == null)
        {
            return null;
        }
        foreach (var fish in info.lstAquariumFishInfo)
        {
            if (fish.llFishSeq == fishSeq)
            {
                return fish;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the result of LinkedList.Remove, which is false if the fish is gone by the time of
    /// removal.
    /// </summary>
    public bool RemoveAquariumFish(long aquaSeq, long fishSeq)
    {
        var fish = GetAquariumFish(aquaSeq, fishSeq);
        if (fish != null)
        {
            var info = GetAquariumInfoBySeq(aquaSeq);
            if (info == null)
            {
                return false;
            }
            return info.lstAquariumFishInfo.Remove(fish);
        }
        return false;
    }

    /// <summary>
    /// Adds to the target before removing from the source. If both seqs are the same, the append
    /// puts a second node at the end. The removal then takes the first node with that fish seq,
    /// which is the original, so the fish ends up moved to the end of the list.
    /// </summary>
    public bool MoveAquariumFish(long currentAquaSeq, long targetAquaSeq, long fishSeq)
    {
        _FishTankFishInfo fish = GetAquariumFish(currentAquaSeq, fishSeq);        
        AddAquariumFish(targetAquaSeq, fish);
        RemoveAquariumFish(currentAquaSeq, fishSeq);

        return true;
    }

    /// <summary>
    /// Appends with no capacity check; IsAquariumFull is the separate test.
    /// </summary>
    public bool AddAquariumFish(long aquaSeq, _FishTankFishInfo fi)
    {
        var info = GetAquariumInfoBySeq(aquaSeq);
        if (info != null)
        {
            info.lstAquariumFishInfo.AddLast(fi);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Prefers the aquarium whose seq equals llProfileAquariumItemSeq. It falls back to the first
    /// aquarium in the list and gives null when the list is empty.
    /// </summary>
    public _FISHING_AquariumInfo GetDefaultAquariumInfo()
    {
        foreach (var info in m_userInfo.listAquarium)
        {
            if(info.llItemSeq == m_userInfo.llProfileAquariumItemSeq)
            {
                return info;
            }
        }
        if (m_userInfo.listAquarium.First != null)
        {
            return m_userInfo.listAquarium.First.Value;
        }
        return null;
    }

    /// <summary>
    /// Searches every aquarium in list order and returns the first fish with this seq.
    /// </summary>
    public _FishTankFishInfo FindFishInAquarium(long fishSeq)
    {
        foreach (var info in m_userInfo.listAquarium)
        {
            foreach (var fishInfo in info.lstAquariumFishInfo)
            {
                if (fishInfo.llFishSeq == fishSeq)
                {
                    return fishInfo;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Counts aquariums of one kind by item id. Two aquariums bought from the same item give 2.
    /// </summary>
    public int GetAquariumCount(long itemId)
    {
        int count = 0;
        foreach (var info in m_userInfo.listAquarium)
        {
            if (info.llAquariumItemId == itemId)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Nicknames are kept in m_mapAquariumExtraData, keyed by aquarium item seq and separate from
    /// listAquarium.
    /// </summary>
    public bool HasAquariumNickName(long aquariumSeq)
    {
        return m_mapAquariumExtraData.ContainsKey(aquariumSeq);
    }

    /// <summary>
    /// Returns the nickname if one is set; otherwise it falls back to GetAquariumNameBySeq, and so
    /// to the item name or the literal fallback.
    /// </summary>
    public string GetAquariumNickName(long aquariumSeq)
    {
        if(m_mapAquariumExtraData.ContainsKey(aquariumSeq))
        {
            return m_mapAquariumExtraData[aquariumSeq].strAquariumName;
        }

        return GetAquariumNameBySeq(aquariumSeq);
    }

    /// <summary>
    /// Creates the extra-data entry on first use, so calling it repeatedly for the same seq
    /// overwrites the name instead of throwing.
    /// </summary>
    public void SetAquariumNickName(long aquariumSeq, string name)
    {
        if( !m_mapAquariumExtraData.ContainsKey(aquariumSeq) )
        {
            m_mapAquariumExtraData.Add(
                aquariumSeq,
                new _FISHING_AquariumExtraData()
                );
        }

        m_mapAquariumExtraData[aquariumSeq].strAquariumName = name;
    }

    /// <summary>
    /// Reports whether an entry was removed; an absent seq gives false.
    /// </summary>
    public bool RemoveAquariumNickName(long aquariumSeq)
    {
        if (m_mapAquariumExtraData.ContainsKey(aquariumSeq))
        {
            m_mapAquariumExtraData.Remove(aquariumSeq);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Refreshes listAquariumSortedByName from a sorted copy, leaving listAquarium in its own
    /// order. The result is a snapshot, so it goes stale after aquariums are added, removed or
    /// renamed until this runs again.
    /// </summary>
    public void GenerateAquariumListSortedByName()
    {
        var copiedList = new List<_FISHING_AquariumInfo>(m_userInfo.listAquarium);

        // List.Sort is not stable, so aquariums with equal names, or every aquarium when the
        // comparer returns 0, can come out in any order.
        copiedList.Sort(AquariumListNameComparer);

        listAquariumSortedByName = new LinkedList<_FISHING_AquariumInfo>(copiedList);

        copiedList.Clear();
    }

    /// <summary>
    /// Static comparer that orders by nickname, using GameGlobal.buddy when BuddyModeCheck is true
    /// and GameGlobal.me otherwise. It does not use the instance being sorted. string.Compare
    /// without a culture argument follows the current culture.
    /// </summary>
    public static int AquariumListNameComparer(_FISHING_AquariumInfo a, _FISHING_AquariumInfo b)
    {
        // With no network instance, or while disconnected, every pair compares equal.
        if (NetFish.instance == null)
            return 0;
        if (NetFish.instance.IsConnected())
        {
            NetUser who = GameGlobal.me;
            if (GameGlobal.BuddyModeCheck())
            {
                who = GameGlobal.buddy;
            }

            if (who != null)
            {
                return string.Compare(who.GetAquariumNickName(a.llItemSeq), who.GetAquariumNickName(b.llItemSeq));
            }
            return 0;
        }
        return 0;
    }

    //..................Nick name list
    public Dictionary<long, _FISHING_AquariumExtraData> m_mapAquariumExtraData = new Dictionary<long, _FISHING_AquariumExtraData>();

    // sorting order : 1 (for list and comparing)
    public LinkedList<_FISHING_AquariumInfo> listAquariumSortedByName = new LinkedList<_FISHING_AquariumInfo>();

    /// <summary>
    /// Gender 0 rejects items that IsGirl matches, gender 1 rejects items that IsBoy matches, and
    /// any other value accepts everything. These codes line up with GENDER.BOY and GENDER.GIRL.
    /// </summary>
    public bool CheckGender(_FISHING_ITEM_MAST im)
    {
        if (m_userInfo.nCharacterGender == 0)
        {
            if (ItemData.IsGirl(im.llItemId))
            {
                return false;
            }
        }
        else if (m_userInfo.nCharacterGender == 1)
        {
            if (ItemData.IsBoy(im.llItemId))
            {
                return false;
            }
        }
        else
        {
        }
        return true;
    }

    /// <summary>
    /// An extension is refused only when the current size equals the maximum for that bag.
    /// FISHBAGTYPE_FISHTANK and any other value have no branch and give true.
    /// </summary>
    public bool CanExtendSlot(BAG type)
    {
        if( type == NetUser.BAG.FISHBAGTYPE_FISHBAG )
        {
            if( m_userInfo.nFishBagSize == m_nMaxFishBagSize )
            {
                return false;
            }
        }
        else if ( type == NetUser.BAG.FISHBAGTYPE_FISHCONSUMEBAG )
        {
            if (m_userInfo.nFishItemBagSize == m_nMaxFishItemBagSize)
            {
                return false;
            }
        }
        else if ( type == NetUser.BAG.FISHBAGTYPE_GENERALBAG ) 
        {
            if (m_userInfo.nGeneralBagSize == m_nMaxGeneralBagSize)
            {
                return false;
            }
        }
        else if ( type == NetUser.BAG.FISHBAGTYPE_PARTSBAG ) 
        {
            if (m_userInfo.nPartsBagSize == m_nMaxPartsBagSize)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Debug print helpers. Several have empty bodies or loops, so calling them walks the data
    /// without printing anything.
    /// </summary>
    public static void _DebugPrint(_CatchedFishInfo cfi)
    {
    }

    public static void _DebugPrint(int i, _CatchedFishInfo cfi)
    {
    }

    /// <summary>
    /// Numbers each catch in list order, starting at 0, before passing it on.
    /// </summary>
    public static void _DebugPrintCatchedFish(LinkedList<_CatchedFishInfo> lstCatchedFish)
    {
        int i = 0;
        foreach (_CatchedFishInfo cfi in lstCatchedFish)
        {
            _DebugPrint(i++, cfi);
        }
    }

    public static void _DebugPrint(_FishTankFishInfo fi)
    {
        _DebugPrint(fi.fishInfo);
    }

    /// <summary>
    /// Prints the catch inside each tank entry, with its position in the list.
    /// </summary>
    public static void _DebugPrintFishTank(LinkedList<_FishTankFishInfo> lstFishTank)
    {
        int i = 0;
        foreach (_FishTankFishInfo fi in lstFishTank)
        {
            _DebugPrint(i++, fi.fishInfo);
        }
    }

    /// <summary>
    /// Single-entry form that is always printed as index 0.
    /// </summary>
    public static void _DebugPrintFishTank(_FishTankFishInfo FishTank)
    {
        int i = 0;
        _DebugPrint(i++, FishTank.fishInfo);
    }

    public void _DebugPrintFishTank()
    {
        _DebugPrintFishTank(m_userInfo.lstFishTank);
    }

    public static void _DebugPrintAquariumInfo(_FISHING_AquariumInfo fi)
    {
        _DebugPrintAquariumFishInfo(fi.lstAquariumFishInfo);
    }

    public static void _DebugPrintAquariumInfo(LinkedList<_FISHING_AquariumInfo> lstAquarium)
    {
        int i = 0;
        foreach (_FISHING_AquariumInfo fi in lstAquarium)
        {
            _DebugPrintAquariumInfo(fi);
        }
    }
    public void _DebugPrintAquariumInfo()
    {
        _DebugPrintAquariumInfo(m_userInfo.listAquarium);
    }

    public static void _DebugPrintAquariumFishInfo(LinkedList<_FishTankFishInfo> lstAquariumInfo)
    {
        int i = 0;
        foreach (_FishTankFishInfo fi in lstAquariumInfo)
        {
            _DebugPrint(i++, fi.fishInfo);
        }
    }

    /// <summary>
    /// Walks the ids but prints nothing.
    /// </summary>
    public static void _DebugPrintCharacterSelect(LinkedList<long> listItemID)
    {
        int i = 0;
        foreach (long itemID in listItemID)
        {
        }
    }

    /// <summary>
    /// Prints the four typed bag lists and then the slots; m_itemListEtc is not printed.
    /// </summary>
    public void _DebugPrintItem()
    {
        ItemData._DebugPrint(m_itemListFish);
        ItemData._DebugPrint(m_itemListFishConsume);
        ItemData._DebugPrint(m_itemListGeneral);
        ItemData._DebugPrint(m_itemListParts);
        _DebugPrintItemSlot();
    }

    /// <summary>
    /// Skips empty slots and lets each equipped item print itself.
    /// </summary>
    public void _DebugPrintItemSlot()
    {
        for (int i = 0; i < m_itemSlot.Length; i++)
        {
            GameItem gi = m_itemSlot[i];
            if (gi == null) continue;
            gi._DebugPrint();
        }
    }

    /// <summary>
    /// Test helper that puts a catch into lstFishTank under the given seq.
    /// </summary>
    public bool _DebugAddLandingInfo(uint llFishSeq, _CatchedFishInfo catched)
    {
        _FishTankFishInfo fishAndTank = new _FishTankFishInfo();
        fishAndTank.llFishSeq = llFishSeq;
        fishAndTank.fishInfo = catched;
        this.m_userInfo.lstFishTank.AddLast(fishAndTank);

        // The list is changed inside the foreach but the loop breaks at once, so the enumerator is
        // never advanced after the change and no exception is raised.
        foreach (_FishTankFishInfo tank in this.m_userInfo.lstFishTank)
        {
            if (tank.fishInfo.nFishType == catched.nFishType)
            {
                m_userInfo.lstFishTank.Remove(tank);
                break;
            }
        }
        m_userInfo.lstFishTank.AddLast(fishAndTank);

        return true;
    }

    /// <summary>
    /// Fills the fish tank with seven sample catches, all with seq 0 and several sharing a fish
    /// type, through _DebugAddLandingInfo.
    /// </summary>
    public void _DebugSetLanding()
    {
        _CatchedFishInfo catchedInfo;

        catchedInfo = new _CatchedFishInfo();
        catchedInfo.nFisheryId = 9;
        catchedInfo.tCatchedDate = 1324039399;
        catchedInfo.nFishType = 1;
        catchedInfo.nRareRatio = 5;
        catchedInfo.fSize = 18.28f;
        catchedInfo.bIsBigFish = true;
        // Bait ids are built with ItemData.Encode from kind, payment, usage and a number, the same
        // way real item ids are composed.
        catchedInfo.nBaitItem = ItemData.Encode(ITEM_KIND.BAIT, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, (uint)1);
        catchedInfo.nSalePrice = 1800;

        _DebugAddLandingInfo(0, catchedInfo);

        catchedInfo = new _CatchedFishInfo();
        catchedInfo.nFisheryId = 9;
        catchedInfo.tCatchedDate = 1324049399;
        catchedInfo.nFishType = 2;
        catchedInfo.nRareRatio = 1;
        catchedInfo.fSize = 10.04f;
        catchedInfo.bIsBigFish = false;
        catchedInfo.nBaitItem = ItemData.Encode(ITEM_KIND.BAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, (uint)2);
        catchedInfo.nSalePrice = 1000;

        _DebugAddLandingInfo(0, catchedInfo);

        catchedInfo = new _CatchedFishInfo();
        catchedInfo.nFisheryId = 9;
        catchedInfo.tCatchedDate = 1324059399;
        catchedInfo.nFishType = 5;
        catchedInfo.nRareRatio = 4;
        catchedInfo.fSize = 69.0f;
        catchedInfo.bIsBigFish = true;
        catchedInfo.nBaitItem = ItemData.Encode(ITEM_KIND.BAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, (uint)3);

        _DebugAddLandingInfo(0, catchedInfo);

        catchedInfo = new _CatchedFishInfo();
        catchedInfo.nFisheryId = 9;
        catchedInfo.tCatchedDate = 1324069399;
        catchedInfo.nFishType = 2;
        catchedInfo.nRareRatio = 1;
        catchedInfo.fSize = 2.54f;
        catchedInfo.bIsBigFish = false;
        catchedInfo.nBaitItem = ItemData.Encode(ITEM_KIND.BAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, (uint)3);
        catchedInfo.nSalePrice = 250;

        _DebugAddLandingInfo(0, catchedInfo);

        catchedInfo = new _CatchedFishInfo();
        catchedInfo.nFisheryId = 9;
        catchedInfo.tCatchedDate = 1324079399;
        catchedInfo.nFishType = 3;
        catchedInfo.nRareRatio = 3;
        catchedInfo.fSize = 10.8f;
        catchedInfo.bIsBigFish = false;
        catchedInfo.nBaitItem = ItemData.Encode(ITEM_KIND.BAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, (uint)4);
        catchedInfo.nSalePrice = 1000;

        _DebugAddLandingInfo(0, catchedInfo);

        catchedInfo = new _CatchedFishInfo();
        catchedInfo.nFisheryId = 9;
        catchedInfo.tCatchedDate = 1324089399;
        catchedInfo.nFishType = 5;
        catchedInfo.nRareRatio = 2;
        catchedInfo.fSize = 38.1f;
        catchedInfo.bIsBigFish = true;
        catchedInfo.nBaitItem = ItemData.Encode(ITEM_KIND.BAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, (uint)3);
        catchedInfo.nSalePrice = 3800;

        _DebugAddLandingInfo(0, catchedInfo);

        catchedInfo = new _CatchedFishInfo();
        catchedInfo.nFisheryId = 9;
        catchedInfo.tCatchedDate = 1324099399;
        catchedInfo.nFishType = 5;
        catchedInfo.nRareRatio = 2;
        catchedInfo.fSize = 68.1f;
        catchedInfo.bIsBigFish = true;
        catchedInfo.nBaitItem = ItemData.Encode(ITEM_KIND.BAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, (uint)3);
        catchedInfo.nSalePrice = 4400;

        _DebugAddLandingInfo(0, catchedInfo);
    }


    /// <summary>
    /// Walks the extra-data keys without output, then reads the same _extras key that
    /// _DebugSetBuddy writes.
    /// </summary>
    public static void _DebugPrint(User user)
    {
        foreach (int key in user._extras.Keys)
        {
        }

        if (user._extras.ContainsKey(210007914) == true)
        {
            _FISHING_FriendExtraInfoForGlobal extraGlobal = (_FISHING_FriendExtraInfoForGlobal)user._extras[210007914];
        }
    }

    /// <summary>
    /// Offline test profile: every maximum is 20 and every current bag size is below it, so
    /// CanExtendSlot returns true for all four bags. For example, the fish bag is at 5 of 20.
    /// </summary>
    public void _DebugSetMe()
    {
        this.m_nMaxFishTankSize = 20;
        this.m_nMaxFishBagSize = 20;
        this.m_nMaxFishItemBagSize = 20;
        this.m_nMaxAquariumCount = 20;
        this.m_nMaxGeneralBagSize = 20;
        this.m_nMaxPartsBagSize = 20;

        this.m_userInfo.llCashMoney = 200000;
        this.m_userInfo.llGameMoney = 200000;
        this.m_userInfo.nFishTankSize = 10;
        this.m_userInfo.nFishBagSize = 5;
        this.m_userInfo.nFishItemBagSize = 5;
        this.m_userInfo.nGeneralBagSize = 10;
        this.m_userInfo.nPartsBagSize = 5;

        this.m_userInfo.nEP = 1828;
        this.m_userInfo.nNextLevelUpEP = 11790;
        // total = 65536
        this.m_userInfo.nTotalEP = 65536;

        this.m_userInfo.nLevel = 1;

        this.m_user._nick = "테스터";
        // Gender 1, so CheckGender rejects items that IsBoy matches for this profile.
        this.m_userInfo.nCharacterGender = 1;
    }

    /// <summary>
    /// Test profile for a friend; the general and parts maximums are not set here.
    /// </summary>
    public void _DebugSetBuddy()
    {
        this.m_nMaxFishTankSize = 30;
        this.m_nMaxFishBagSize = 30;
        this.m_nMaxFishItemBagSize = 30;
        this.m_nMaxAquariumCount = 30;

        this.m_userInfo.nLevel = 14;
        this.m_userInfo.nEP = 1004;
        this.m_userInfo.nNextLevelUpEP = 6969;
        // total = 65536
        this.m_userInfo.nTotalEP = 65536;
        this.m_userInfo.nCharacterGender = 1;

        // fish, item, money, game etc
        this.m_userInfo.llCashMoney = 18180;
        this.m_userInfo.llGameMoney = 28280;
        this.m_userInfo.nFishTankSize = 20;
        this.m_userInfo.nFishBagSize = 20;
        this.m_userInfo.nFishItemBagSize = 20;
        this.m_userInfo.nGeneralBagSize = 20;
        this.m_userInfo.nPartsBagSize = 20;

        // user
        this.m_user._nick = "나는버디너는?";
        this.m_user._friend = true;
        _FISHING_FriendExtraInfoForGlobal extraGlobal = new _FISHING_FriendExtraInfoForGlobal();
        extraGlobal.nProfileFishType = 0;

        // Dictionary.Add throws if the key already exists, so calling this twice on the same
        // instance fails at this line.
        this.m_user._extras.Add(210007914, extraGlobal);
    }

    /// <summary>
    /// Builds a test inventory and loads it through SetItemList. Records with ITEM_SLOT.NONE go to
    /// bags, records that name a slot are equipped, and each bag is still limited by its m_userInfo
    /// size.
    /// </summary>
    public void _DebugSetItemForGirl()
    {
        ClearItem();

        _FISHING_ITEM fi;
        LinkedList<_FISHING_ITEM> listItem = new LinkedList<_FISHING_ITEM>();

        // Each debug loader starts its seqs at its own base (1000, 2000, 3000, 4000) and counts
        // up, so seq lookups within one loader never collide.
        long llItemSeq = 1000;
        fi = ItemData._DebugCreateItem( ITEM_KIND.ROD, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++, ITEM_SLOT.NONE, 0,0,28, 1400, 200);
        fi.nUpgradeMaxLv = 5;
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.LINE, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++ , ITEM_SLOT.NONE, -1, -1, 0, 1600, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.FLOAT, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++ , ITEM_SLOT.NONE, -1, -1, 0,  1700, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.BAIT, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++ , ITEM_SLOT.NONE, -1, -1, 0,  900, 0);
        listItem.AddLast(fi);		
        fi = ItemData._DebugCreateItem(ITEM_KIND.PASTEBAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 1, llItemSeq++ , ITEM_SLOT.NONE, -1, -1, 0, 900, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.GIRL_SET, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 1, llItemSeq++ , ITEM_SLOT.NONE, 0, 0, 0, 1900, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.GIRL_SET, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2, llItemSeq++ , ITEM_SLOT.NONE, 0, 0, 0, 2300, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.GIRL_HAIR, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 5, llItemSeq++ , ITEM_SLOT.HAIR, 0, 0, 0, 4200, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.GIRL_HAIR, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP,10, llItemSeq++ , ITEM_SLOT.NONE, 0, 0, 0, 4200, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.GIRL_HAIR, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 11, llItemSeq++ , ITEM_SLOT.NONE, 0, 0, 0, 4900, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.GIRL_TOP, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++ , ITEM_SLOT.NONE, 0, 0, 0, 4200, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.BOY_BOTTOM, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++ , ITEM_SLOT.NONE, 0, 0, 0, 4200, 0);
        listItem.AddLast(fi);


        // 장착중
        fi = ItemData._DebugCreateItem(ITEM_KIND.ROD, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP , 2, llItemSeq++ , ITEM_SLOT.ROD, 0, 0, 28, 1400, 200);
        // This block names slots, so SetItemList equips these records with SetSlot instead of
        // placing them in bags.
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.LINE, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++ , ITEM_SLOT.LINE, -1, -1, 0,   1600, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.FLOAT, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++ , ITEM_SLOT.FLOAT, -1, -1, 0, 1700, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.BAIT, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++ , ITEM_SLOT.BAIT, -1, -1, 0, 900, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.PASTEBAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 1, llItemSeq++ , ITEM_SLOT.PASTEBAIT, -1, -1, 0, 900, 0);
        listItem.AddLast(fi);
        // The coupon names no slot, so AddToList files it by type; if it matches none of the four
        // type tests it lands in m_itemListEtc.
        fi = ItemData._DebugCreateItem(ITEM_KIND.COUPON, ITEM_PAYMENT.FREE, ITEM_USAGE.COUPON, 1, llItemSeq++ , ITEM_SLOT.NONE, 1, 1, 0, 0, 0);
        listItem.AddLast(fi);
        

        SetItemList(listItem);
    }
    
    /// <summary>
    /// Friend-side test inventory with rod, line, float, bait, paste bait and hair equipped.
    /// </summary>
    public void _DebugSetItemForBuddyGirl()
    {
        ClearItem();
        _FISHING_ITEM fi;
        LinkedList<_FISHING_ITEM> listItem = new LinkedList<_FISHING_ITEM>();

        long llItemSeq = 2000;

        fi = ItemData._DebugCreateItem(ITEM_KIND.ROD, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2, llItemSeq++ , ITEM_SLOT.ROD, 0, 0, 28, 1400, 200);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.LINE, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2, llItemSeq++ , ITEM_SLOT.LINE, -1, -1, 0, 1600, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.FLOAT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2, llItemSeq++ , ITEM_SLOT.FLOAT, -1, -1, 0, 1700, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.BAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2, llItemSeq++ , ITEM_SLOT.BAIT, -1, -1, 0, 900, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.PASTEBAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2, llItemSeq++ , ITEM_SLOT.PASTEBAIT, -1, -1, 0, 900, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.GIRL_SET, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2, llItemSeq++ , ITEM_SLOT.NONE, 0, 0, 0, 2300, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.GIRL_HAIR, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 10, llItemSeq++ , ITEM_SLOT.HAIR, 0, 0, 0, 4200, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.GIRL_TOP, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++ , ITEM_SLOT.NONE, 0, 0, 0, 4200, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.GIRL_BOTTOM, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++ , ITEM_SLOT.NONE, 0, 0, 0, 4200, 0);
        listItem.AddLast(fi);
        
        SetItemList(listItem);
    }

    /// <summary>
    /// Prints the user's extras, the fish tank and every aquarium.
    /// </summary>
    public void _DebugPrint()
    {
        _DebugPrint(m_user);

        _DebugPrintFishTank(m_userInfo.lstFishTank);

        _DebugPrintAquariumInfo(m_userInfo.listAquarium);
    }

    /// <summary>
    /// Test inventory for a male character: gear and hair are equipped, and the paste bait and
    /// clothes stay in bags.
    /// </summary>
    public void _DebugSetItemForBoy()
    {
        ClearItem();
        _FISHING_ITEM fi;
        LinkedList<_FISHING_ITEM> listItem = new LinkedList<_FISHING_ITEM>();

        long llItemSeq = 3000;

        fi = ItemData._DebugCreateItem(ITEM_KIND.ROD, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++ , ITEM_SLOT.ROD, 0, 0, 88, 1400, 200);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.LINE, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++ , ITEM_SLOT.LINE, 77, 99, 0, 1600, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.FLOAT, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++ , ITEM_SLOT.FLOAT, 77, 99, 0, 1700, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.BAIT, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++ , ITEM_SLOT.BAIT, 77, 99, 0, 800, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.PASTEBAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 1, llItemSeq++ , ITEM_SLOT.NONE, 7, 99, 0, 1000, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.BOY_TOP, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++ , ITEM_SLOT.NONE, 0, 0, 0, 1900, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.BOY_BOTTOM, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 1, llItemSeq++ , ITEM_SLOT.NONE, 0, 0, 0, 3300, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.BOY_HAIR, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP,  2, llItemSeq++ , ITEM_SLOT.HAIR, 0, 0, 0, 4200, 0);
        listItem.AddLast(fi);
        
        SetItemList(listItem);
    }
    
    /// <summary>
    /// Friend-side version of the male test inventory, loaded through SetItemList.
    /// </summary>
    public void _DebugSetItemForBuddyBoy()
    {
        ClearItem();
        _FISHING_ITEM fi;
        LinkedList<_FISHING_ITEM> listItem = new LinkedList<_FISHING_ITEM>();

        long llItemSeq = 4000;

        fi = ItemData._DebugCreateItem(ITEM_KIND.ROD, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2, llItemSeq++ , ITEM_SLOT.ROD, 0, 0, 88, 1400, 200);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.LINE, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2, llItemSeq++ , ITEM_SLOT.LINE, 77, 99, 0, 1600, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.FLOAT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2, llItemSeq++ , ITEM_SLOT.FLOAT, 77, 99, 0, 1700, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.BAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2, llItemSeq++ , ITEM_SLOT.BAIT, 77, 99, 0, 800, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.PASTEBAIT, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 2, llItemSeq++ , ITEM_SLOT.NONE, 7, 99, 0, 1000, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.BOY_TOP, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 1, llItemSeq++ , ITEM_SLOT.NONE, 0, 0, 0, 1900, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.BOY_BOTTOM, ITEM_PAYMENT.MONEY, ITEM_USAGE.SHOP, 1, llItemSeq++ , ITEM_SLOT.NONE, 0, 0, 0, 3300, 0);
        listItem.AddLast(fi);
        fi = ItemData._DebugCreateItem(ITEM_KIND.BOY_HAIR, ITEM_PAYMENT.FREE, ITEM_USAGE.CHOICE, 10, llItemSeq++ , ITEM_SLOT.HAIR, 0, 0, 0, 4200, 0);
        listItem.AddLast(fi);
        
        SetItemList(listItem);
    }







    /// <summary>
    /// Walks the results without output.
    /// </summary>
    public static void _DebugPrintRandMachineResultInfo(List<RandMachineResultInfo> lstRandMachineResultInfo)
    {
        foreach (var onemachineresultinfo in lstRandMachineResultInfo)
        {

        }
    }

    public void _DebugPrintAquariumExtraData()
    {
        _DebugPrint(m_mapAquariumExtraData);
    }

    /// <summary>
    /// Prints each nickname entry in dictionary order.
    /// </summary>
    public static void _DebugPrint(Dictionary<long, _FISHING_AquariumExtraData> mapData)
    {
        foreach (KeyValuePair<long, _FISHING_AquariumExtraData> kv in mapData)
        {
            _DebugPrint(kv.Value);
        }
    }

    /// <summary>
    /// Walks the extra key/value pairs without output.
    /// </summary>
    public static void _DebugPrint(_FISHING_AquariumExtraData extraData)
    {
        foreach (KeyValuePair<string, string> kv in extraData.mapExtra)
        {

        }
    }

    public void _DebugPrintEventUserInfo()
    {
        _DebugPrint(m_eventUserInfo);
    }

    /// <summary>
    /// Prints each event entry in list order through the single-entry overload.
    /// </summary>
    public static void _DebugPrint(CYLERIX_FISHING_EventUserInfoToC eventUserInfo)
    {
        foreach (var info in eventUserInfo.vecEventUserInfo)
        {
            _DebugPrint(info);
        }
    }

    public static void _DebugPrint(_FISHING_EventUserInfo info)
    {
    }

	public void _DebugPrintUserSpec(){
	}

	/// <summary>
	/// Prints the signed-in user's extras.
	/// </summary>
	public void _DebugPrintSignin(){
		_DebugPrint(m_user);
	}

	public void _DebugPrintChannel(){
	}
	
}

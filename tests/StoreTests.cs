using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The store, My Bag, enhancing, parts, gacha, buying cash
// and exchanging cash for gold, each driven from its screen against the server stand-in.
static class StoreSteps
{
    public const long BambooRod = 111001, CarbonRod = 151002, GoldenRod = 111002, Stone = 2417001, Grip = 2811001, Tip = 2811002;

    public static GameServer.Member Me(GameSession game)
    {
        Assert.True(game.Run(() => NetFish.instance != null && NetFish.instance.IsGameMainLoaded(), 30));
        return game.server.game.Find((long)GameGlobal.me.m_user._number);
    }

    // Money the player has earned elsewhere, on the server and for the player.
    public static void Earn(GameSession game, long gold, long cash)
    {
        GameServer.Member p = Me(game);
        lock (game.server.game)
        {
            p.info.llGameMoney += gold;
            p.info.llCashMoney += cash;
            GameGlobal.me.MoneySet(p.info.llGameMoney, p.info.llCashMoney);
        }
    }

    public static GameMainScene Lobby(GameSession game)
    {
        Me(game);
        if (UnityEngine.Object.FindObjectOfType(typeof(GameMainScene)) == null) Back(game);
        return (GameMainScene)UnityEngine.Object.FindObjectOfType(typeof(GameMainScene));
    }

    // Back to the lobby, once it is built again (its menu and level shown, its loading popup gone).
    public static void Back(GameSession game)
    {
        Application.LoadLevel("GameMainScene");
        game.Run(() => UnityEngine.Object.FindObjectOfType(typeof(GameMainScene)) != null, 10);
        Assert.True(game.Run(() => PackGameMainMenu.IsExist() && PackLevel.IsExist() && !PopupLoading.IsExist(), 10));
        game.Run(() => false, 0.3);   // the lobby's last start-up frames, as a player looks before tapping
    }

    public static int Count(long id) { return GameGlobal.me.GetItemRemainCount(id); }

    // The store from the lobby's top menu, once its list is built.
    public static PackStore Store(GameSession game)
    {
        Lobby(game);
        if (!PackStore.IsExist() && !PackGameMainTop.IsExist()) UnityPlayer.Tap(PackTopMenu.instance.m_buttonStoreS, "Store");   // from My Bag
        else if (!PackStore.IsExist())
        {
            UnityPlayer.Tap(PackGameMainTop.instance.m_btnMenu, "Menu");
            UnityPlayer.Tap(PackGameMainTop.instance.m_btnStore, "Store");
        }
        Assert.True(game.Run(() => PackStore.IsExist() && PackStore.instance.m_list.Count > 0 && !PopupLoading.IsExist(), 10));
        return PackStore.instance;
    }

    // The row a list shows for an entry: the player drags the list until it is in sight (the list binds its
    // views to the entries in sight).
    public static UIListItemEx Row(UIBigScrollListEx list, Func<UIListItemEx, bool> shows)
    {
        Func<UIListItemEx> find = () => Enumerable.Range(0, list.Count).Select(i => list.GetItem(i) as UIListItemEx).FirstOrDefault(r => r != null && r.gameObject.active && shows(r));
        for (int k = 0; find() == null && k < list.GetDataCount(); k++) list.ScrollListTo(k / (float)list.GetDataCount());
        Assert.NotNull(find());
        return find();
    }

    // A store purchase as the player makes it: the item's gold row in its tab (Rod, Consume or Acc/Pet), Buy, then OK.
    public static void Buy(GameSession game, long id)
    {
        PackStore store = Store(game);
        Func<System.Collections.Generic.List<_FISHING_ITEM_MAST>[], bool> sells = lists => lists.Any(l => l.Any(m => m.llItemId == id));
        UIStateToggleBtnEx tab = sells(new[] { ItemData.m_listPet, ItemData.m_listAccessory }) ? store.m_buttonAccPet
            : sells(new[] { ItemData.m_listLine, ItemData.m_listBait, ItemData.m_listPasteBait, ItemData.m_listEnhance, ItemData.m_listAnes, ItemData.m_listStrength, ItemData.m_listEnergy }) ? store.m_buttonLineBaitPastebait : null;
        if (tab != null)
        {
            UnityPlayer.Tap(tab, tab == store.m_buttonAccPet ? "Acc/Pet" : "Consume");
            Assert.True(game.Run(() => !PopupLoading.IsExist() && store.m_list.Count > 0, 10));
        }
        UnityPlayer.Tap(Row(store.m_list, r => r.data is _FISHING_ITEM_MAST m && m.llItemId == id && !r.GetComponent<ListItem_ItemHorizon>().m_cash), ItemData.Get(id).strItemName);
        UnityPlayer.Tap(PopupItemStore.GetInstance().m_buttonBuy, "Buy");
        UnityPlayer.Tap(PopupItemOKCancel.GetInstance().m_buttonOK, "OK");
    }

    public static GameItem BuyNew(GameSession game, long id)
    {
        int before = GameGlobal.me.m_itemListFish.Concat(GameGlobal.me.m_itemListParts).Count(i => i.GetID() == id);
        Buy(game, id);
        Assert.True(game.Run(() => GameGlobal.me.m_itemListFish.Concat(GameGlobal.me.m_itemListParts).Count(i => i.GetID() == id) > before, 10));
        return GameGlobal.me.m_itemListFish.Concat(GameGlobal.me.m_itemListParts).Where(i => i.GetID() == id).OrderBy(i => i.GetSeq()).Last();
    }

    // My Bag opened from the lobby's menu, and an item's row tapped (in its tab: Fish, General or Parts) to open its popup.
    public static PackMyBag MyBag(GameSession game, GameItem item)
    {
        Lobby(game);
        if (!PackMyBag.IsExist() && !PackGameMainTop.IsExist()) UnityPlayer.Tap(PackTopMenu.instance.m_buttonMyBagS, "My Bag");   // from the store
        else if (!PackMyBag.IsExist())
        {
            UnityPlayer.Tap(PackGameMainTop.instance.m_btnMenu, "Menu");
            UnityPlayer.Tap(PackGameMainTop.instance.m_btnMybag, "My Bag");
        }
        Assert.True(game.Run(() => PackMyBag.IsExist() && PackMyBag.instance.m_list.Count > 0 && !PopupLoading.IsExist(), 10));
        PackMyBag bag = PackMyBag.instance;
        UIStateToggleBtnEx tab = item == null ? null : GameGlobal.me.m_itemListParts.Contains(item) ? bag.m_buttonParts : GameGlobal.me.m_itemListGeneral.Contains(item) ? bag.m_buttonGeneral : null;
        if (tab != null)
        {
            UnityPlayer.Tap(tab, tab == bag.m_buttonParts ? "Parts" : "General");
            Assert.True(game.Run(() => !PopupLoading.IsExist() && bag.m_list.Count > 0, 10));
        }
        if (item != null) UnityPlayer.Tap(Row(bag.m_list, r => r.data == item), item.m_itemMaster.strItemName);
        return bag;
    }
}

[Collection("game")]
public class StoreTests : IDisposable
{
    readonly GameSession game;
    public StoreTests(GameSession game) { this.game = game; game.Ready(); }
    public void Dispose() { StoreSteps.Back(game); }

    // The Rod tab's second row, the Carbon Rod (sold for cash only): its Preview shows the player's stats with the
    // rod's difference beside each (then Cancel); bought, the server charges the master's
    // price, the rod is in the bag and the equip offer (PopupItemOKWear) follows.
    [Fact]
    public void BuysTheSecondRodOfTheTab()
    {
        long price = ItemData.Get(StoreSteps.CarbonRod).llSaleCashMoney;
        StoreSteps.Earn(game, 0, price);
        long cash = GameGlobal.me.MoneyGetCash();
        PackStore store = StoreSteps.Store(game);
        Assert.Equal(StoreSteps.CarbonRod, ((_FISHING_ITEM_MAST)store.m_list.GetItem(1).Data).llItemId);
        UnityPlayer.Tap(StoreSteps.Row(store.m_list, r => r.data is _FISHING_ITEM_MAST m && m.llItemId == StoreSteps.CarbonRod), "Carbon Rod");
        UnityPlayer.Tap(PopupItemStore.GetInstance().m_buttonPreview, "Preview");
        _FISHING_ITEM_MAST carbon = ItemData.Get(StoreSteps.CarbonRod), worn = GameGlobal.me.GetSlot(ITEM_SLOT.ROD).m_itemMaster;
        Assert.StartsWith("Attack:" + (int)GameGlobal.me.m_specGongGyeokRyeok + "+" + (carbon.nDefaultDamage - worn.nDefaultDamage) + "\nCritical Hit:" + (int)GameGlobal.me.m_specChiMyeongTa + "+" + (carbon.nCriticalDamage - worn.nCriticalDamage) + "\n",
            System.Text.RegularExpressions.Regex.Replace(PackLevel.instance.m_textSpecsL.Text, @"\[#\w+\]", ""));   // without its colour tags
        UnityPlayer.Tap(PopupItemStore.GetInstance().m_buttonCancel, "Cancel");
        Assert.True(game.Run(() => !PopupItemStore.IsExist(), 5));
        GameItem rod = StoreSteps.BuyNew(game, StoreSteps.CarbonRod);
        Assert.Equal(cash - price, GameGlobal.me.MoneyGetCash());
        Assert.Equal(cash - price, StoreSteps.Me(game).info.llCashMoney);
        Assert.Contains(StoreSteps.Me(game).items, i => i.llItemSeq == rod.GetSeq());
        Assert.True(PopupItemOKWear.IsExist());
    }

    // A mistake: gold short of the price: the game opens the gold exchange and sends nothing; its X closes it.
    [Fact]
    public void GoldShortOpensTheGoldExchange()
    {
        int before = StoreSteps.Me(game).items.Count;
        long gold = GameGlobal.me.MoneyGetGame();
        StoreSteps.Earn(game, -gold, 0);
        try { StoreSteps.Buy(game, StoreSteps.BambooRod); }
        finally { StoreSteps.Earn(game, gold, 0); }
        Assert.True(PopupGold.IsExist());
        Assert.True(game.Run(() => PopupGold.m_items != null && PopupGold.GetInstance().m_list.Count > 0, 10));   // the shop shown
        Assert.Equal(before, StoreSteps.Me(game).items.Count);
        Assert.True(UnityPlayer.Tap(PopupGold.GetInstance().m_btnClose, "PCH Close"));
        Assert.True(game.Run(() => !PopupGold.IsExist(), 5));
    }
}

[Collection("game")]
public class MyBagTests : IDisposable
{
    readonly GameSession game;
    public MyBagTests(GameSession game) { this.game = game; game.Ready(); }
    public void Dispose() { StoreSteps.Back(game); }

    // Take the worn rod off and wear it again (its slot, TakeOff; its row, Wear): the slot and the summed attack follow.
    [Fact]
    public void TakesOffAndWearsTheRod()
    {
        StoreSteps.Me(game);
        GameItem rod = GameGlobal.me.GetSlot(ITEM_SLOT.ROD) ?? GameGlobal.me.m_itemListFish.First(i => ItemData.IsKindRod(i.GetID()));
        long seq = rod.GetSeq();
        if (GameGlobal.me.GetSlot(ITEM_SLOT.ROD) == null) Wear(seq);
        int attack = GameGlobal.me.m_specGongGyeokRyeok;
        StoreSteps.MyBag(game, null);
        UnityPlayer.Tap(PackSlot.instance.m_slots[0].GetComponent<UIButtonEx>(), "the rod's slot");
        UnityPlayer.Tap(PopupItemMyBag.GetInstance().m_buttonTakeOff, "Take Off");
        Assert.True(game.Run(() => GameGlobal.me.GetSlot(ITEM_SLOT.ROD) == null, 10));
        Assert.True(GameGlobal.me.m_specGongGyeokRyeok < attack);
        Assert.Equal(0, StoreSteps.Me(game).items.First(i => i.llItemSeq == seq).nEqipSlot);

        Wear(seq);
        Assert.Equal(seq, GameGlobal.me.GetSlot(ITEM_SLOT.ROD).GetSeq());
        Assert.Equal(attack, (int)GameGlobal.me.m_specGongGyeokRyeok);
    }

    // Wearing binds the rod to the player (GwiSok): the game asks first (Wear, then OK); a rod bound already is worn at once.
    void Wear(long seq)
    {
        bool bound = GameGlobal.me.FindItem(seq).m_item.bLock;
        StoreSteps.MyBag(game, GameGlobal.me.FindItem(seq));
        UnityPlayer.Tap(PopupItemMyBag.GetInstance().m_buttonWear, "Wear");
        if (!bound)
        {
            Assert.Equal(PopupItemOKCancel.Type.GwiSok, PopupItemOKCancel.GetInstance().m_type);
            UnityPlayer.Tap(PopupItemOKCancel.GetInstance().m_buttonOK, "OK");
        }
        Assert.True(game.Run(() => GameGlobal.me.GetSlot(ITEM_SLOT.ROD) != null && GameGlobal.me.GetSlot(ITEM_SLOT.ROD).GetSeq() == seq, 10));
    }

    // A new rod worn (its row, Wear, the bind confirm's OK) is bound on the server; taken off again (its slot, Take Off),
    // My Bag's gift to a friend (a friend's home, Gift) shows its row as bound, which cannot be given, and its tap gives nothing.
    [Fact]
    public void AWornRodIsBoundAndCannotBeGiven()
    {
        StoreSteps.Earn(game, ItemData.Get(StoreSteps.BambooRod).llSaleGameMoney, 0);
        GameItem rod = StoreSteps.BuyNew(game, StoreSteps.BambooRod);
        UnityPlayer.Tap(PopupItemOKWear.GetInstance().m_buttonOK, "OK");   // the equip offer declined: worn from My Bag
        long seq = rod.GetSeq();
        Assert.False(rod.m_item.bLock);
        Wear(seq);
        lock (game.server.game) Assert.True(StoreSteps.Me(game).items.First(i => i.llItemSeq == seq).bLock);
        Assert.True(GameGlobal.me.GetSlot(ITEM_SLOT.ROD).m_item.bLock);
        StoreSteps.MyBag(game, null);
        UnityPlayer.Tap(PackSlot.instance.m_slots[0].GetComponent<UIButtonEx>(), "the rod's slot");
        UnityPlayer.Tap(PopupItemMyBag.GetInstance().m_buttonTakeOff, "Take Off");
        Assert.True(game.Run(() => GameGlobal.me.GetSlot(ITEM_SLOT.ROD) == null, 10));

        // CaptainKim a friend (the friend list comes at the start), his home from the friend list, and its Gift
        GameServer.Member me = StoreSteps.Me(game);
        lock (game.server.game) { me.friends.Add(LobbyScreens.Kim); game.server.game.Find(LobbyScreens.Kim).friends.Add(me.no); }
        PlayerLoop.Reset();
        game.Ready();
        WorldMapSteps.Downloader(game);   // the home's art comes with the update download, as after the logo scene
        LobbyScreens.Tap(LobbyScreens.Lobby(game) != null ? PackGameMainMenu.instance.m_buttonFriend : null);
        PackBuddy buddies = PackBuddy.instance;
        Assert.True(game.Run(() => buddies.m_mode == PackBuddy.Mode.Add && !PopupLoading.IsExist(), 10));
        LobbyScreens.Tap(buddies.m_buttonBuddy);
        ListItemBuddy kim = null;
        Assert.True(game.Run(() => (kim = Enumerable.Range(0, buddies.m_buddy_List.GetDataCount()).Select(i => ((Component)buddies.m_buddy_List.IsVisibleItem(i))?.GetComponent<ListItemBuddy>())
            .FirstOrDefault(r => r != null && r.gameObject.activeInHierarchy && r.m_user._number == LobbyScreens.Kim)) != null, 10));
        LobbyScreens.Tap(kim.m_buttonVisit);
        Assert.True(game.Run(() => GameGlobal.BuddyModeCheck() && PackBuddyHome.IsExist() && !PopupLoading.IsExist(), 10));
        LobbyScreens.Tap(PackBuddyHome.instance.m_buttonGift);
        Assert.True(game.Run(() => PackMyBag.IsExist() && PackMyBag.instance.m_list.Count > 0, 10));
        // an empty slot's row gives nothing either
        UnityPlayer.Tap(StoreSteps.Row(PackMyBag.instance.m_list, r => r.data == null && r.GetComponent<ListItem_ItemHorizon>().p_type == ListItem_ItemHorizon.Type.Item), "an empty slot");
        game.Run(() => false, 0.5);
        Assert.Null(LobbyScreens.Find<PopupItemOK>());
        Assert.Null(LobbyScreens.Find<PopupItemMyBag>());
        // the bound rod's row says so and takes no tap: no gift popup
        UIListItemEx row = StoreSteps.Row(PackMyBag.instance.m_list, r => r.data == GameGlobal.me.FindItem(seq));
        Assert.Equal(GameString.ListItem_Item_Horizon_Lock, row.GetComponent<ListItem_ItemHorizon>().m_textLock.Text);
        UnityPlayer.Tap(row, rod.m_itemMaster.strItemName);
        game.Run(() => false, 0.5);
        Assert.Null(LobbyScreens.Find<PopupItemGift>());
        Assert.Null(LobbyScreens.Find<PopupItemMyBag>());
        LobbyScreens.Tap(PackMyBag.instance.m_buttonClose);   // the gift bag, the friend's home and the friend list closed
        Assert.True(game.Run(() => !PackMyBag.IsExist(), 10));
        LobbyScreens.Tap(PackTopMenu.instance.m_buttonClose);
        Assert.True(game.Run(() => !GameGlobal.BuddyModeCheck() && PackBuddy.IsExist() && !PopupLoading.IsExist(), 10));
        LobbyScreens.Tap(PackBuddy.instance.m_buttonX);
        Assert.True(game.Run(() => !PackBuddy.IsExist() && PackGameMainMenu.IsExist() && PackGameMainTop.IsExist(), 10));
        Wear(seq);   // a rod worn again for the other tests' fishing: bound now, it is worn without the confirm
    }

    // Sell a bought rod (its row, Sell, then Sell in the sale popup): it leaves the bag and its refund comes in gold.
    [Fact]
    public void SellsARod()
    {
        StoreSteps.Earn(game, 1000, 0);
        GameItem rod = StoreSteps.BuyNew(game, StoreSteps.BambooRod);
        long gold = GameGlobal.me.MoneyGetGame(), refund = (long)rod.m_item.dRefundPrice;
        Assert.True(refund > 0);
        StoreSteps.MyBag(game, rod);
        UnityPlayer.Tap(PopupItemMyBag.GetInstance().m_buttonSell, "Sell");
        UnityPlayer.Tap(PopupItemSell.GetInstance().m_buttonSell, "Sell");
        Assert.True(game.Run(() => GameGlobal.me.FindItem(rod.GetSeq()) == null, 10));
        Assert.Equal(gold + refund, GameGlobal.me.MoneyGetGame());
        Assert.DoesNotContain(StoreSteps.Me(game).items, i => i.llItemSeq == rod.GetSeq());
    }

    // Repair a worn-down rod (Repair, then OK): HP back to the master's, the fix price paid.
    [Fact]
    public void RepairsARod()
    {
        StoreSteps.Earn(game, 1000, 0);
        GameItem rod = StoreSteps.BuyNew(game, StoreSteps.BambooRod);
        lock (game.server.game) StoreSteps.Me(game).items.First(i => i.llItemSeq == rod.GetSeq()).nHp = 10;
        rod.m_item.nHp = 10;
        long gold = GameGlobal.me.MoneyGetGame(), price = rod.m_item.llFixGameMoneyPrice;
        StoreSteps.MyBag(game, rod);
        UnityPlayer.Tap(PopupItemMyBag.GetInstance().m_buttonRepair, "Repair");
        UnityPlayer.Tap(PopupItemOKCancel.GetInstance().m_buttonOK, "OK");
        Assert.True(game.Run(() => GameGlobal.me.FindItem(rod.GetSeq()).m_item.nHp == rod.m_itemMaster.nHp, 10));
        Assert.Equal(gold - price, GameGlobal.me.MoneyGetGame());
    }

    // Enlarge the general bag with gold (the General tab's expansion row, then Gold).
    [Fact]
    public void EnlargesTheGeneralBag()
    {
        StoreSteps.Earn(game, 3000, 0);
        int size = GameGlobal.me.m_userInfo.nGeneralBagSize;
        long gold = GameGlobal.me.MoneyGetGame();
        PackMyBag bag = StoreSteps.MyBag(game, null);
        UnityPlayer.Tap(bag.m_buttonGeneral, "General");
        Assert.True(game.Run(() => !PopupLoading.IsExist() && bag.m_list.GetDataCount() > size, 10));
        UnityPlayer.Tap(StoreSteps.Row(bag.m_list, r => r.GetComponent<ListItem_ItemHorizon>().p_type == ListItem_ItemHorizon.Type.Expansion).GetComponent<ListItem_ItemHorizon>().m_buttonSlotGeneral, "Expand Slots");
        Assert.True(game.Run(() => PopupItemOKCancel.GetInstance().m_type == PopupItemOKCancel.Type.Slot, 10));
        long charge = PopupItemOKCancel.GetInstance().m_slotGold;
        UnityPlayer.Tap(PopupItemOKCancel.GetInstance().m_buttonExtGold, "Gold");
        Assert.True(game.Run(() => GameGlobal.me.m_userInfo.nGeneralBagSize > size, 10));
        Assert.Equal(gold - charge, GameGlobal.me.MoneyGetGame());
        Assert.Equal(GameGlobal.me.m_userInfo.nGeneralBagSize, StoreSteps.Me(game).info.nGeneralBagSize);
    }
}

[Collection("game")]
public class EnhancingTests : IDisposable
{
    readonly GameSession game;
    public EnhancingTests(GameSession game) { this.game = game; game.Ready(); }
    public void Dispose() { PopupEnhancing.DelInstance(); StoreSteps.Back(game); }

    // The enhancing popup for a rod (its row, Enhance).
    PopupEnhancing Open(GameItem rod)
    {
        StoreSteps.MyBag(game, rod);
        UnityPlayer.Tap(PopupItemMyBag.GetInstance().m_buttonEnhancing, "Enhance");
        return PopupEnhancing.GetInstance();
    }

    // Enhance; while short of stones the dialog offers the stone shop, whose first row buys one (Buy, OK,
    // then Enhance again); then the dialog's Enhance.
    int Enhance(PopupEnhancing popup)
    {
        int bought = 0;
        UnityPlayer.Tap(popup.m_btnEnhancing, "Enhance");
        while (!PopupEnhancingDialog.GetInstance().m_btnBuyStone.IsHidden())
        {
            int have = StoreSteps.Count(StoreSteps.Stone);
            UnityPlayer.Tap(PopupEnhancingDialog.GetInstance().m_btnBuyStone, "Buy Stones");
            Assert.True(game.Run(() => PopupStoneShop.GetInstance().m_list.Count > 0, 5));
            UnityPlayer.Tap(((Component)PopupStoneShop.GetInstance().m_list.GetItem(0)).GetComponent<ListItem_StoneShop>().m_btnBuy, "Buy");
            Assert.True(game.Run(() => StoreSteps.Count(StoreSteps.Stone) == have + 1, 10));
            bought++;
            UnityPlayer.Tap(PopupBasicS.GetInstance().m_buttonOK, "OK");
            UnityPlayer.Tap(popup.m_btnEnhancing, "Enhance");
        }
        UnityPlayer.Tap(PopupEnhancingDialog.GetInstance().m_btnEnhancing, "Enhance");
        Assert.True(game.Run(() => popup.m_enhancingResultMsg == null && !PopupProgress.IsExist(), 15));
        return bought;
    }

    // Grade 0 to 1 (rate 100%): one stone used, the grade and the rod's attack go up.
    [Fact]
    public void EnhancesARod()
    {
        StoreSteps.Earn(game, 1000 + 200, 0);
        GameItem rod = StoreSteps.BuyNew(game, StoreSteps.BambooRod);
        int stones = StoreSteps.Count(StoreSteps.Stone), bought = Enhance(Open(rod));
        Assert.True(game.Run(() => GameGlobal.me.FindItem(rod.GetSeq()).m_item.nUpgradeLv == 1, 5));
        Assert.Equal(stones + bought - 1, StoreSteps.Count(StoreSteps.Stone));
        Assert.True(ItemEnhancingData.GetEnhancingDefaultDamage(GameGlobal.me.FindItem(rod.GetSeq())) > rod.m_itemMaster.nDefaultDamage);
    }

    // A failure: grade 1 to 2 fails on its first try (rate 50%); the recovery (PED Recovering) pays the
    // revert price in cash and gives the grade back.
    [Fact]
    public void FailsThenRecoversForCash()
    {
        StoreSteps.Earn(game, 1000 + 600, 10);
        GameItem rod = StoreSteps.BuyNew(game, StoreSteps.BambooRod);
        PopupEnhancing popup = Open(rod);
        Enhance(popup);
        Assert.True(game.Run(() => GameGlobal.me.FindItem(rod.GetSeq()).m_item.nUpgradeLv == 1, 5));
        UnityPlayer.Tap(PopupAcquireItemDialog.GetInstance().m_btnOk, "OK");
        Enhance(popup);
        GameItem failed = GameGlobal.me.FindItem(rod.GetSeq());
        Assert.Equal(0, failed.m_item.nUpgradeLv);
        Assert.True(failed.m_item.nEnhancingRevertPrice > 0);
        Assert.Equal("[#FF3737]Enhancement failed!", PopupEnhancingDialog.GetInstance().m_textName.Text);

        long cash = GameGlobal.me.MoneyGetCash(), price = failed.m_item.nEnhancingRevertPrice;
        UnityPlayer.Tap(PopupEnhancingDialog.GetInstance().m_btnRecovering, "Recover");
        Assert.True(game.Run(() => GameGlobal.me.FindItem(rod.GetSeq()).m_item.nUpgradeLv == 1, 10));
        Assert.Equal(cash - price, GameGlobal.me.MoneyGetCash());
        Assert.Equal(0, GameGlobal.me.FindItem(rod.GetSeq()).m_item.nEnhancingRevertPrice);
    }
}

[Collection("game")]
public class PartsTests : IDisposable
{
    readonly GameSession game;
    public PartsTests(GameSession game) { this.game = game; game.Ready(); }
    public void Dispose() { StoreSteps.Back(game); }

    // Break rods until both parts of the Carbon Rod are held (PIMB Break, then Dismantle), then mix
    // them (PIMB Mix): the parts go and a Carbon Rod comes.
    [Fact]
    public void BreaksRodsIntoPartsAndMixesThem()
    {
        for (int k = 0; k < 12 && (StoreSteps.Count(StoreSteps.Grip) == 0 || StoreSteps.Count(StoreSteps.Tip) == 0); k++)
        {
            StoreSteps.Earn(game, 1000, 0);
            GameItem rod = StoreSteps.BuyNew(game, StoreSteps.BambooRod);
            int parts = StoreSteps.Count(StoreSteps.Grip) + StoreSteps.Count(StoreSteps.Tip);
            StoreSteps.MyBag(game, rod);
            UnityPlayer.Tap(PopupItemMyBag.GetInstance().m_buttonBreak, "Break");
            UnityPlayer.Tap(PopupBreakItemDialog.GetInstance().m_btnBreak, "Break");
            Assert.True(game.Run(() => GameGlobal.me.FindItem(rod.GetSeq()) == null && StoreSteps.Count(StoreSteps.Grip) + StoreSteps.Count(StoreSteps.Tip) == parts + 1, 15));
            UnityPlayer.Tap(PopupAcquireItemDialog.GetInstance().m_btnOk, "OK");
        }
        Assert.True(StoreSteps.Count(StoreSteps.Grip) > 0 && StoreSteps.Count(StoreSteps.Tip) > 0);

        int grips = StoreSteps.Count(StoreSteps.Grip), carbon = GameGlobal.me.m_itemListFish.Count(i => i.GetID() == StoreSteps.CarbonRod);
        GameItem grip = GameGlobal.me.m_itemListParts.First(i => i.GetID() == StoreSteps.Grip);
        StoreSteps.MyBag(game, grip);
        UnityPlayer.Tap(PopupItemMyBag.GetInstance().m_buttonMix, "Mix");
        Assert.True(game.Run(() => GameGlobal.me.m_itemListFish.Count(i => i.GetID() == StoreSteps.CarbonRod) == carbon + 1, 15));
        Assert.Equal(grips - 1, StoreSteps.Count(StoreSteps.Grip));
        Assert.Equal(GameGlobal.me.m_itemListFish.Count(i => i.GetID() == StoreSteps.CarbonRod), StoreSteps.Me(game).items.Count(i => i.llItemId == StoreSteps.CarbonRod));
    }
}

[Collection("game")]
public class GachaTests : IDisposable
{
    readonly GameSession game;
    public GachaTests(GameSession game) { this.game = game; game.Ready(); }
    public void Dispose() { PopupGachaResult.DelInstance(); StoreSteps.Back(game); }

    // The lucky draw from the lobby's menu, and its hook machine picked in the machines' list.
    GachaScene Open()
    {
        StoreSteps.Lobby(game);
        UnityPlayer.Tap(PackGameMainMenu.instance.m_buttonGacha, "Lucky Draw");
        GachaScene scene = null;
        Assert.True(game.Run(() => (scene = GachaScene.Instance) != null && Gacha.dicGachaTypesItemId.Count > 0 && !PopupLoading.IsExist(), 10));
        UnityPlayer.Tap(scene.gachaList.gachaItems[0].button, "Hooks");
        Assert.True(game.Run(() => scene.gachaType == Gacha.GachaTypes.FISHHOOK && !PopupLoading.IsExist(), 10));
        return scene;
    }

    // One draw for gold (Start, then the ball falls in a hole): the price is paid and the prize is in the bag.
    // Before it, a prize of the machine's table shows its details, which OK closes.
    [Fact]
    public void DrawsOnceForGold()
    {
        StoreSteps.Earn(game, 500, 0);
        GachaScene scene = Open();
        UIScrollListEx prizes = scene.gachaPlay.gachaTable;
        Assert.True(game.Run(() => prizes.Count > 0 && WorldMapSteps.Field<bool>(scene.gachaPlay, "buildlist"), 10));
        UnityPlayer.Tap((UIListItemEx)prizes.GetItem(0), "prize");
        Assert.True(game.Run(() => PopupItemDetailOK.IsExist(), 5));
        UnityPlayer.Tap(PopupItemDetailOK.GetInstance().m_buttonOK, "PIDO OK");
        Assert.True(game.Run(() => !PopupItemDetailOK.IsExist(), 5));
        long gold = GameGlobal.me.MoneyGetGame();
        int items = StoreSteps.Me(game).items.Sum(i => i.nRemainCount);
        UnityPlayer.Tap(scene.gachaPlay.buttonStartMoney, "Start");
        Assert.True(game.Run(() => scene.gachaPlay.isPlaying, 5));
        scene.gachaPlay.OnHoleIn();
        Assert.True(game.Run(() => !scene.gachaPlay.isPlaying, 10));
        Assert.Equal(gold - 500, GameGlobal.me.MoneyGetGame());
        Assert.True(PopupLanding.IsExist());
        Assert.True(PopupLanding.GetInstance().m_imageLayout.IsHidden());   // the prize's popup shows no layout frame
        Assert.True(game.Run(() => GameGlobal.me.m_itemListFish.Concat(GameGlobal.me.m_itemListFishConsume).Concat(GameGlobal.me.m_itemListParts).Sum(i => i.m_item.nRemainCount)
            == StoreSteps.Me(game).items.Where(i => i.nEqipSlot == 0).Sum(i => i.nRemainCount), 5));
        Assert.True(StoreSteps.Me(game).items.Sum(i => i.nRemainCount) > items);
    }

    // Ten draws (the Draw Multiple confirmation): ten prizes wait in the result popup, a card picked by a tap;
    // Select All, Sell and the confirmation's OK pay their refund, and the server keeps none waiting. The
    // "Sold item." note closes the emptied result and gives the machine back its Start: a new draw starts.
    [Fact]
    public void DrawsTenAndSellsThePrizes()
    {
        StoreSteps.Earn(game, 4500 + 500, 0);
        GachaScene scene = Open();
        long gold = GameGlobal.me.MoneyGetGame();
        UnityPlayer.Tap(scene.gachaPlay.buttonStartConsecution, "Draw Multiple");
        Assert.True(game.Run(() => PopupBasicS.IsExist(), 5));
        UnityPlayer.Tap(PopupBasicS.GetInstance().m_buttonLeft, "Draw Multiple");
        scene.gachaPlay.OnHoleIn();
        Assert.True(game.Run(() => PopupGachaResult.IsExist() && !scene.gachaPlay.isPlaying, 10));
        Assert.Equal(gold - 4500, GameGlobal.me.MoneyGetGame());
        var held = Held(game);
        Assert.Equal(10, held.Count);
        long refund = held.Values.Sum(i => (long)i.nRefundMoney);
        PopupGachaResult popup = PopupGachaResult.GetInstance();
        Assert.True(UnityPlayer.Tap((GachaResultItem)((GachaResultItemRow)popup.listGachaResult.GetItem(0)).GetItem(0), "prize"));
        Assert.True(game.Run(() => popup.mapSelected.Count == 1, 2));
        UnityPlayer.Tap(popup.buttonCheckAll, "Select All");
        UnityPlayer.Tap(popup.buttonSell, "Sell");
        Assert.True(game.Run(() => PopupBasicS.IsExist(), 5));
        UnityPlayer.Tap(PopupBasicS.GetInstance().m_buttonLeft, "OK");
        Assert.True(game.Run(() => GameGlobal.me.MoneyGetGame() == gold - 4500 + refund, 10));
        Assert.Empty(Held(game));
        Assert.True(UnityPlayer.Tap(popup.buttonMiniPopup, "Sold item."));
        Assert.True(game.Run(() => !PopupGachaResult.IsExist(), 1));
        Assert.True(UnityPlayer.Tap(scene.gachaPlay.buttonStartMoney, "Start"));
        Assert.True(game.Run(() => scene.gachaPlay.isPlaying, 5));
    }

    // the prizes the server holds for the player
    static System.Collections.Generic.Dictionary<int, _FISHING_GACHA_ITEM> Held(GameSession game)
    {
        lock (game.server.game)
        {
            GameServer.Game.Ctx c = game.server.game.Handle(StoreSteps.Me(game), new XDR.IMessage[] { new CYLERIX_FISHING_EnterGachaToS() });
            return ((CYLERIX_FISHING_EnterGachaToC)c.push[0]).mapGachaItem;
        }
    }
}

[Collection("game")]
public class MoneyTests : IDisposable
{
    readonly GameSession game;
    public MoneyTests(GameSession game) { this.game = game; game.Ready(); }
    public void Dispose() { CaramelActivity.PurchasesPay = false; StoreSteps.Back(game); }

    // The money counter, as the keepnet shows it (the lobby's menu, Keepnet).
    internal static PackMoney Counter(GameSession game)
    {
        StoreSteps.Lobby(game);
        UnityPlayer.Tap(PackGameMainTop.instance.m_btnMenu, "Menu");
        UnityPlayer.Tap(PackGameMainTop.instance.m_btnKeepnet, "Keepnet");
        Assert.True(game.Run(() => PackMoney.IsExist() && Application.loadedLevelName == "KeepnetScene", 10));
        return PackMoney.instance;
    }

    // The cash shop from the counter's cash.
    PopupCash OpenCash()
    {
        UnityPlayer.Tap(Counter(game).m_buttonCashMoney, "Cash");
        PopupCash popup = null;
        Assert.True(game.Run(() => PopupCash.IsExist() && PopupCash.m_items != null && (popup = PopupCash.GetInstance()).m_list.Count > 0, 10));
        return popup;
    }

    void BuyFirst(PopupCash popup) {  UnityPlayer.Tap(((Component)popup.m_list.GetItem(0)).GetComponent<ListItem_ItemCash>().m_Items[0].m_btnBuy, "Buy"); }

    // The billing stand-in leaves the purchase unpaid: the game shows its failure, the cash is unchanged.
    [Fact]
    public void UnpaidCashPurchaseFails()
    {
        PopupCash popup = OpenCash();
        long cash = GameGlobal.me.MoneyGetCash();
        BuyFirst(popup);
        Assert.True(game.Run(() => PopupBasicS.IsExist(), 10));
        Assert.Equal("Purchase Cash", PopupBasicS.GetInstance().m_textTitle.Text);
        Assert.Equal(cash, GameGlobal.me.MoneyGetCash());
        Assert.Equal(cash, StoreSteps.Me(game).info.llCashMoney);
        PopupCash.DelInstance();
    }

    // The test lets the purchase pay: the delivery adds the goods' cash, for the player and the server.
    [Fact]
    public void PaidCashPurchaseIsDelivered()
    {
        PopupCash popup = OpenCash();
        long cash = GameGlobal.me.MoneyGetCash();
        Item goods = PopupCash.m_items[0];
        CaramelActivity.PurchasesPay = true;
        BuyFirst(popup);
        Assert.True(game.Run(() => GameGlobal.me.MoneyGetCash() == cash + goods._totalCount, 10));
        Assert.Equal(cash + goods._totalCount, StoreSteps.Me(game).info.llCashMoney);
        PopupCash.DelInstance();
    }

    // Exchange cash for gold (the counter's gold, the first goods' Buy, then Purchase): cash for its price, gold for its value.
    [Fact]
    public void ExchangesCashForGold()
    {
        StoreSteps.Earn(game, 0, 10);
        UnityPlayer.Tap(Counter(game).m_buttonGameMoney, "Gold");
        Assert.True(game.Run(() => PopupGold.IsExist() && PopupGold.m_items != null && PopupGold.GetInstance().m_list.Count > 0, 10));
        _FISHING_ITEM_MAST item = ItemData.Get(PopupGold.m_items[0]);
        long gold = GameGlobal.me.MoneyGetGame(), cash = GameGlobal.me.MoneyGetCash();
        UnityPlayer.Tap(((Component)PopupGold.GetInstance().m_list.GetItem(0)).GetComponent<ListItem_ItemGold>().m_Items[0].m_btnBuy, "Buy");
        Assert.True(game.Run(() => PopupChargeResult.IsExist(), 5));
        game.Run(() => false, 0.2);   // its first frames, as a player looks before tapping
        UnityPlayer.Tap(PopupChargeResult.GetInstance().m_btnPurchase, "Purchase");
        Assert.True(game.Run(() => GameGlobal.me.MoneyGetGame() == gold + item.nSpecialValue, 10));
        Assert.Equal(cash - item.llSaleCashMoney, GameGlobal.me.MoneyGetCash());
        Assert.Equal(GameGlobal.me.MoneyGetCash(), StoreSteps.Me(game).info.llCashMoney);
        PopupGold.DelInstance();
    }
}

using System.Linq;
using UnityEngine;
using XDR;
using Xunit;

// The level-up discount shop offered after a level up, a purchase at its price that ends the offer.
[Collection("game")]
public class LevelUpShopTests
{
    readonly GameSession game;
    public LevelUpShopTests(GameSession game) { this.game = game; game.Ready(); }

    // A level earned elsewhere (its EP reached), on the server and for the player; the next request's
    // answer brings the shop, its first row is bought at the discounted price through the item popup, and
    // the shop closes with the offer ended.
    [Fact]
    public void LevelUpShopSellsAtItsDiscountOnce()
    {
        StoreSteps.Lobby(game);
        GameServer.Member p = StoreSteps.Me(game);
        lock (game.server.game)
        {
            p.info.nTotalEP += p.info.nNextLevelUpEP - p.info.nEP;
            p.info.nEP = 0;
            p.info.nLevel++;
            p.info.nNextLevelUpEP = p.info.nLevel * 100;
            GameGlobal.me.m_userInfo.nLevel = p.info.nLevel;
            GameGlobal.me.m_userInfo.nEP = p.info.nEP;
            GameGlobal.me.m_userInfo.nNextLevelUpEP = p.info.nNextLevelUpEP;
        }
        StoreSteps.Earn(game, 200, 10);
        NetFish.instance.Send_ExchangeInfo();
        Assert.True(game.Run(() => PackStoreLevelUp.IsExist(), 10));
        // the shop's first row, tapped as a player taps it, once the shop has built its rows
        UIBigScrollListEx list = PackStoreLevelUp.instance.m_list;
        Assert.True(game.Run(() => list.Count > 0 && !PopupLoading.IsExist(), 10));
        ListItem_ItemHorizon row = ((Component)list.GetItem(0)).GetComponent<ListItem_ItemHorizon>();
        _FISHING_LvUpDiscountShopInfo discount = row.m_discount;
        _FISHING_ITEM_MAST im = ItemData.Get(discount.llItemId);
        Assert.True(discount.nDiscountPer > 0);
        bool payCash = row.m_cash || im.llSaleGameMoney < 0;   // a cash-only item's row is not marked cash
        long price = payCash ? discount.llAfterCashPrice : discount.llAfterMoneyPrice;
        Assert.Equal((payCash ? im.llSaleCashMoney : im.llSaleGameMoney) * (100 - discount.nDiscountPer) / 100, price);

        long gold = GameGlobal.me.MoneyGetGame(), cash = GameGlobal.me.MoneyGetCash();
        int owned = p.items.Where(i => i.llItemId == im.llItemId).Sum(i => i.nRemainCount);
        UnityPlayer.Tap((UIListItemEx)list.GetItem(0), im.strItemName);
        UnityPlayer.Tap(PopupItemStore.GetInstance().m_buttonBuy, "Buy");
        UnityPlayer.Tap(PopupItemOKCancel.GetInstance().m_buttonOK, "OK");
        Assert.True(game.Run(() => GameGlobal.me.MoneyGetGame() != gold || GameGlobal.me.MoneyGetCash() != cash, 10));
        Assert.Equal(payCash ? gold : gold - price, GameGlobal.me.MoneyGetGame());
        Assert.Equal(payCash ? cash - price : cash, GameGlobal.me.MoneyGetCash());
        lock (game.server.game) Assert.True(p.items.Where(i => i.llItemId == im.llItemId).Sum(i => i.nRemainCount) > owned);

        // OK on the equip offer that follows closes the shop (GameGlobal.PSLU_Hide, no close request): the
        // purchase ended the offer, and the regular store sells the item at its full price again
        UnityPlayer.Tap(PopupItemOKWear.GetInstance().m_buttonOK, "OK");
        Assert.True(game.Run(() => !PackStoreLevelUp.IsExist(), 10));
        lock (game.server.game) Assert.Null(game.server.game.Discount(p, im.llItemId));
        StoreSteps.Earn(game, 200, 10);
        gold = GameGlobal.me.MoneyGetGame();
        cash = GameGlobal.me.MoneyGetCash();
        StoreSteps.Buy(game, im.llItemId);
        Assert.True(game.Run(() => GameGlobal.me.MoneyGetGame() != gold || GameGlobal.me.MoneyGetCash() != cash, 10));
        Assert.Equal(payCash ? cash - im.llSaleCashMoney : cash, GameGlobal.me.MoneyGetCash());
        Assert.Equal(payCash ? gold : gold - im.llSaleGameMoney, GameGlobal.me.MoneyGetGame());
        StoreSteps.Back(game);
    }
}

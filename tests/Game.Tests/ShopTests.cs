/*
 * Drives the shop screens from the town. It covers the shop panel's stepping through shop types
 * with next and up, its refresh for arena points or diamonds, and the super shop entry's list of
 * timed shops with their open or closed state. Timed shops appear through a 24003 push from
 * _OpenShop, which back-dates their start against the game's server clock. WriteServerData deletes
 * the ping reply, so that clock is not moved under the shops' hours. The constructor enters the
 * game and waits until the town bar is up and touch is on, so every test starts from the town.
 */
using System.Collections.Generic;
using System.IO;
using Basic.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

public class ShopTests : GameFixture
{
    private const string SHOP = "GUI_SCENE_Game/GUI_Shop/";

    public ShopTests()
    {
        Enter();
        FramesUntil(() => GameObject.Find("GUI_SCENE_Game/GUI_TownUIBar") != null && !UICamera.disableTouch);
    }

    /// <summary>
    /// Waits 15 frames after the tap, which is enough for a popup's pop-in before the next tap or
    /// screen read.
    /// </summary>
    private static string _Click(string path)
    {
        string result = Program.Command("click " + path);
        Frames(15);
        return result;
    }

    /// <summary>No ping reply moves the server's clock under the shops' hours.</summary>
    protected override void WriteServerData()
    {
        File.Delete(Path.Combine(serverData, "10006.json"));
    }

    /// <summary>The server tells that a timed shop appeared seconds ago.</summary>
    private void _OpenShop(int type, int secondsAgo)
    {
        // GetTimeInterval(0) gives the server clock in seconds. The push dates the shop's start
        // secondsAgo before that, and the method waits until the time manager has recorded it.
        int now = (int)TimeManager.instance.GetTimeInterval(0);
        server.Push(24003, "{\"shopType\": " + type + ", \"showTime\": " + (now - secondsAgo) + "}");
        FramesUntil(() => MysteryShopTimeManager.Instance.GetShowTime((ShopCommodity.ShopType)type) != 0);
    }

    [Fact]
    public void ShopOpensFromTheTownCyclesItsShopsRefreshesAndClosesToItsFirstType()
    {
        // The mystery shop, type 5, opened 100 s ago; with the hour the countdowns show, it has
        // 00:58:20 left.
        _OpenShop(5, 100);
        Assert.Equal("clicked", _Click("Game/town/btnShop"));
        // A price of 80 on screen means the goods have loaded.
        FramesUntil(() => Program.Command("screen").Contains("txtPrice \"80\""));
        string screen = Program.Command("screen");
        Assert.Contains("m_lapShopName \"商店\"", screen);
        Assert.Contains("txtSpeak \"欢迎光临！\"", screen);
        Assert.Contains("txtName \"英雄碎片\"\n          txtPrice \"50\"\n          imgCurrency [diamond]", screen);
        ShopPanel shop = GameObject.Find("GUI_SCENE_Game/GUI_Shop").GetComponent<ShopPanel>();
        // Three goods of the normal shop, two a row.
        Assert.Equal(3, shop.m_PhalanxBox.items.Count);
        // The third item starts the second row, at y -120.
        Assert.Equal(new Vector3(0, -120, 0), shop.m_PhalanxBox.items[2].transform.localPosition);
        TownUIBase townUI = GameObject.Find("GUI_SCENE_Game/GUI_TownUIBar").GetComponent<TownUIBase>();
        // While the shop is open, the town bar is in Bar_Menu_DisableTask.
        Assert.Equal(TownUIBase.State.Bar_Menu_DisableTask, townUI.GetCurrentState());

        // Next: PVP; the guild shop and the mystery shop, open now, are added after it.
        _Click(SHOP + "nextBtn");
        // The PVP shop shows arena points as its currency, and the player has 0 of them.
        FramesUntil(() => Program.Command("screen").Contains("m_labCurrencyNum \"0\""));
        Assert.Contains("m_spCurrencyType [Point]", Program.Command("screen"));
        _Click(SHOP + "RefreshBtn");
        Assert.Contains("花费30竞技场积分刷新商品？今天已刷新1次", Program.Command("screen"));
        _Click("GUI_SCENE_Game/GUI_Alert/btnOK");
        // With 0 points the 30-point refresh is refused after the confirmation.
        Assert.Contains("竞技场积分不足，无法刷新", Program.Command("screen"));

        _Click(SHOP + "nextBtn");
        Assert.Equal("shop_head_guild", shop.m_spBoss.spriteName);
        _Click(SHOP + "nextBtn");
        FramesUntil(() => Program.Command("screen").Contains("m_lapShopName \"神秘商店\""));
        Assert.Contains("txtShopTime \"剩余00:58:", Program.Command("screen"));
        // Guild, then mystery: each shop brings its own head sprite.
        Assert.Equal("shop_head_secret", shop.m_spBoss.spriteName);

        // Next from the last shop: the normal shop, refreshed for diamonds.
        _Click(SHOP + "nextBtn");
        FramesUntil(() => Program.Command("screen").Contains("m_lapShopName \"商店\""));
        _Click(SHOP + "RefreshBtn");
        Assert.Contains("花费60钻石刷新商品？今天已刷新1次", Program.Command("screen"));
        _Click("GUI_SCENE_Game/GUI_Alert/btnOK");
        // Confirming sends 24002 for shop type 1, and the reply leaves a single item.
        FramesUntil(() => Sent("24002{\"shopType\":1}"));
        FramesUntil(() => shop.m_PhalanxBox.items.Count == 1);
        // The second refresh costs 70, up from 60, so 69 diamonds fall one short.
        PlayerManager.me.playerDiamond = 69;
        _Click(SHOP + "RefreshBtn");
        Assert.Contains("花费70钻石", Program.Command("screen"));
        _Click("GUI_SCENE_Game/GUI_Alert/btnOK");
        Assert.Contains("txtContent \"钻石不足\"", Program.Command("screen"));
        _Click("GUI_SCENE_Game/GUI_Alert/btnOK");

        // Closed on PVP: the type it opened with comes back, and so does the town's bar.
        _Click(SHOP + "upBtn");
        _Click(SHOP + "upBtn");
        _Click(SHOP + "upBtn");
        Assert.Equal("shop_head_PVP", shop.m_spBoss.spriteName);
        _Click(SHOP + "btnClose");
        Assert.Null(GameObject.Find("GUI_SCENE_Game/GUI_Shop"));
        Assert.Equal(TownUIBase.State.Bar_Menu, townUI.GetCurrentState());
        Assert.True(townUI.goRight.activeSelf);
    }

    /// <summary>
    /// Counts SHOW_INTERSTELLAR_LOTTERY notifications sent through the facade while it is
    /// registered.
    /// </summary>
    private class LotteryWatcher : Mediator
    {
        public int shows;

        public LotteryWatcher() : base("LotteryWatcher") { }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string> { "SHOW_INTERSTELLAR_LOTTERY" };
        }

        public override void HandleNotification(INotification notification)
        {
            shows++;
        }
    }

    [Fact]
    public void SuperShopEntryShowsEachShopsStateAndOpensTheOpenOnes()
    {
        // The super shop button is absent until a timed shop is shown.
        Assert.Null(GameObject.Find("Game/town/btnHideShop"));
        // Type 6 opened 3597 s ago, which leaves 3 s of its hour.
        _OpenShop(6, 3597);
        Assert.NotNull(GameObject.Find("Game/town/btnHideShop"));
        PlayerManager.me.playerVipLevel = 9;
        Assert.Equal("clicked", _Click("Game/town/btnHideShop"));
        SuperShopEntryItem[] items = GameObject.Find("GUI_SCENE_Game/GUI_SuperShopEntry").GetComponentsInChildren<SuperShopEntryItem>();
        Assert.Equal(3, items.Length);
        // Reads a named label inside the entry at index i.
        string Text(int i, string name) => UIUtil.GetChildByName<UILabel>(items[i].gameObject, name).text;
        Assert.Equal("永久开放", Text(0, "txtShopTime"));
        Assert.Equal("神秘商人每天出现一小时", Text(0, "txtNote"));
        Assert.StartsWith("即将关闭00:00:0", Text(1, "txtShopTime"));
        // The lottery, item 2, is not open yet and its icon is grayed.
        Assert.Equal("未开放", Text(2, "txtShopTime"));
        Assert.Equal("supershop_interstellar", UIUtil.GetChildByName<UISprite>(items[2].gameObject, "imgIcon").spriteName);
        Assert.Equal(UIUtil.GrayColor, UIUtil.GetChildByName<UISprite>(items[2].gameObject, "imgIcon").color);

        // The black market's hour runs out: a tap on it opens nothing.
        Frames(150);
        Assert.Equal("未开放", Text(1, "txtShopTime"));
        UICamera.Tap(UIUtil.GetChildByName<UISprite>(items[1].gameObject, "imgItemBg01").gameObject);
        Frames(15);
        Assert.Null(GameObject.Find("GUI_SCENE_Game/GUI_Shop"));

        // Drawn again on opening: the lottery, open now, sends its notification.
        _Click("GUI_SCENE_Game/GUI_SuperShopEntry/btnClose");
        Assert.Null(GameObject.Find("GUI_SCENE_Game/GUI_SuperShopEntry"));
        _OpenShop(7, 15);
        PlayerManager.me.playerVipLevel = 11;
        _Click("Game/town/btnHideShop");
        // The lottery opened 15 s ago, so its countdown reads 00:59:4x.
        Assert.StartsWith("剩余00:59:4", Text(2, "txtShopTime"));
        // The black market, drawn closed before, is drawn open for good at this VIP level.
        Assert.Equal("永久开放", Text(1, "txtShopTime"));
        Assert.Equal(UIUtil.BtnWhite, UIUtil.GetChildByName<UISprite>(items[1].gameObject, "imgIcon").color);
        LotteryWatcher watcher = new LotteryWatcher();
        // The watcher is registered only around this one tap, so its count is that tap's
        // notifications alone.
        Facade.Instance.RegisterMediator(watcher);
        UICamera.Tap(UIUtil.GetChildByName<UISprite>(items[2].gameObject, "imgItemBg01").gameObject);
        Facade.Instance.RemoveMediator(watcher.MediatorName);
        Assert.Equal(1, watcher.shows);

        // Item 0 opens the shop panel on the mystery shop, with its own greeting.
        Assert.Equal("clicked", _Click("GUI_SCENE_Game/GUI_SuperShopEntry/Container/item0/imgItemBg01"));
        FramesUntil(() => Program.Command("screen").Contains("m_lapShopName \"神秘商店\""));
        Assert.Contains("txtSpeak \"尊贵的客人，我一直为你开门\"", Program.Command("screen"));
    }
}

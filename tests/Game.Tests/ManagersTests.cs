/*
 * Tests the player, item, hero, stamina, notice, event and lottery managers against replies pushed
 * by the server, along with the item icon and its detail panel. The constructor enters the game,
 * so every test starts with the player's data loaded. Before that, WriteServerData writes a goods
 * table (16006) with a small forging tree and an empty hero list (15000). _Listen records event
 * names in _events and queues their removal in _removes, which Dispose runs before the fixture's
 * own teardown. _Push sends one push and waits for the first event; tests that send several pushes
 * wait for a given event count instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Basic.Managers;
using Global;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

public class ManagersTests : GameFixture
{
    /// <summary>
    /// Path prefix of game UI objects looked up by name with GameObject.Find.
    /// </summary>
    private const string UI = "GUI_SCENE_Game/";

    /// <summary>
    /// Mediator that records the names of the PRE_NOTICES notifications it receives, to see what
    /// reaches the PureMVC facade.
    /// </summary>
    private class Notes : Mediator
    {
        public readonly List<string> got = new List<string>();
        public Notes() : base("TestNotes") { }
        public override IList<string> ListNotificationInterests() { return new List<string> { "PRE_NOTICES" }; }
        public override void HandleNotification(INotification note) { got.Add(note.Name); }
    }

    /// <summary>
    /// Names of listened events in dispatch order; tests compare the whole list to check both order
    /// and count.
    /// </summary>
    private readonly List<string> _events = new List<string>();
    /// <summary>
    /// Undo actions for the listeners and mediators a test adds, run in Dispose.
    /// </summary>
    private readonly List<Action> _removes = new List<Action>();

    public ManagersTests()
    {
        Enter();
    }

    /// <summary>
    /// The base constructor calls this before the server is created, so these files replace the
    /// shipped ones and the game loads them at start.
    /// </summary>
    protected override void WriteServerData()
    {
        // 3002 is forged from two 3101 and one 3102; 3102 from one 3101; 3101 from one 99.
        File.WriteAllText(Path.Combine(serverData, "16006.json"), "{\"body\": [{\"id\": 99, \"type\": 1, \"icon\": \"goods_99\", \"quality\": 1, \"sell_price\": 10, \"forgingMaterials\": []}," +
            "{\"id\": 2001, \"type\": 2, \"subtype\": 1, \"icon\": \"hero_1\", \"part\": \"part_chip\", \"quality\": 2, \"forgingMaterials\": [], \"equipments\": [3001]}," +
            "{\"id\": 3001, \"type\": 7, \"icon\": \"equip_3001\", \"quality\": 1, \"sell_price\": 100, \"forgingCost\": 100, \"forgingMaterials\": [{\"goodsId\": 99, \"num\": 1}]}," +
            "{\"id\": 3101, \"type\": 1, \"forgingMaterials\": [{\"goodsId\": 99, \"num\": 1}]}, {\"id\": 3102, \"type\": 1, \"forgingMaterials\": [{\"goodsId\": 3101, \"num\": 1}]}," +
            "{\"id\": 3002, \"type\": 7, \"forgingCost\": 9000, \"forgingMaterials\": [{\"goodsId\": 3101, \"num\": 2}, {\"goodsId\": 3102, \"num\": 1}]}]}");
        // The player has no heroes but those a test gives.
        File.WriteAllText(Path.Combine(serverData, "15000.json"), "{}");
    }

    public override void Dispose()
    {
        // Removes every listener and mediator this test added, so none carries over into the next
        // test.
        _removes.ForEach(remove => remove());
        base.Dispose();
    }

    /// <summary>
    /// Adds one listener per name on context; each lambda captures its own name, so _events records
    /// which event fired.
    /// </summary>
    private void _Listen(object context, params string[] names)
    {
        foreach (string name in names)
        {
            Action listener = () => _events.Add(name);
            EventManager.AddListener(context, name, listener);
            // The removal keeps the very delegate that was added, since RemoveListener is given
            // that delegate.
            _removes.Add(() => EventManager.RemoveListener(context, name, listener));
        }
    }

    private void _Push(int code, string json)
    {
        server.Push(code, json);
        // Ends on the first event of any kind, so the listeners must be added beforehand and the
        // push must raise at least one event.
        FramesUntil(() => _events.Count > 0);
    }

    [Fact]
    public void PlayerDataIsPatchedByPushesAndALevelUpShowsItsPanels()
    {
        PlayerManager players = PlayerManager.instance;
        _Listen(players, PlayerManager.UPDATE_PLAYER, "SHOW_HIDE_MODULE");
        // Level 12 comes from the shipped player data loaded at start.
        Assert.Equal(12, PlayerManager.me.playerLevel);
        // Levels of the open-limit table, defaults for features it has no row for.
        Assert.Equal(10, players.showPvPLevel);
        Assert.Equal(13, players.showEnchantingLevel);
        Assert.Equal(30, players.showExpeditionLevel);

        // The shipped push: level 13, which unlocks enchanting, and coins.
        _Push(13018, null);
        // The same push also sets the coins. The level-up panel then lists the feature unlocked at
        // 13, which the screen dump shows as [enchanting].
        Assert.Equal(5200, PlayerManager.me.playerCoin);
        string screen = Program.Command("screen");
        Assert.Contains("txtOldLevel \"12\"", screen);
        Assert.Contains("txtNewLevel \"13\"", screen);
        Assert.Contains("txtDes \"附魔已开启\"", screen);
        Assert.Contains("[enchanting]", screen);

        // These four pushes are sent without waiting in between; the wait ends on the flag set by
        // 13114, and the assertions then check the rest.
        server.Push(13019, "{\"singleDate\": [{\"key\": 0, \"value\": \"Neo\"}]}");
        server.Push(10005, "{\"updateModuleArray\": [0, 1, 0]}");
        server.Push(13114, "{}");
        server.Push(13115, "{}");
        FramesUntil(() => players.isNeedForceToModifyGuildName);
        Assert.True(players.isNeedForceToModifyTeamName);
        Assert.Equal("Neo", PlayerManager.me.playerName);
        Assert.Equal(new byte[] { 0, 1, 0 }, players.updateModuleArray);
        // The first level-up push and the name push each raise UPDATE_PLAYER, and the module array
        // raises SHOW_HIDE_MODULE; 13114 and 13115 add no event.
        Assert.Equal(new[] { "UPDATE_PLAYER", "UPDATE_PLAYER", "SHOW_HIDE_MODULE" }, _events);
    }

    [Fact]
    public void UnlocksMatchTheExactLevelOfTheirKind()
    {
        PlayerManager players = PlayerManager.instance;
        // Lookups match level and type exactly: 10 is the PvP row for LEVEL, 11 has no row, and
        // VIP has rows of its own, with 2 being the soul box.
        Assert.Equal("pvp", players.GetOpenLimitFunction(10, LimitType.LEVEL).id);
        Assert.Equal("竞技场已开启", players.GetOpenLimitFunction(10, LimitType.LEVEL).des);
        Assert.Null(players.GetOpenLimitFunction(11, LimitType.LEVEL));
        Assert.Null(players.GetOpenLimitFunction(10, LimitType.VIP));
        Assert.Equal("soulBox", players.GetOpenLimitFunction(2, LimitType.VIP).id);

        // Level 14 unlocks nothing; VIP 2 unlocks the soul box.
        _Listen(players, PlayerManager.UPDATE_PLAYER);
        // In this push key 3 carries the level and key 6 the VIP level, as the screen checks below
        // show.
        _Push(13018, "{\"singleDate\": [{\"key\": 3, \"value\": 14}, {\"key\": 6, \"value\": 2}]}");
        string screen = Program.Command("screen");
        Assert.Contains("txtNewLevel \"14\"", screen);
        Assert.Contains("[soulBox]", screen);
        Assert.DoesNotContain("[enchanting]", screen);

        // A failed player reply keeps the player.
        server.Push(13001, "", 1);
        server.Push(13019, "{\"singleDate\": [{\"key\": 0, \"value\": \"Neo\"}]}");
        // The wait needs exactly two events. The 13019 push after the failed reply gives the
        // second, so the failed 13001 raised none, and the level stays 14.
        FramesUntil(() => _events.Count == 2);
        Assert.Equal(14, PlayerManager.me.playerLevel);
    }

    [Fact]
    public void BackpackMergesChangesAndForgingResultsAreAnnounced()
    {
        ItemManager items = ItemManager.instance;
        // These values come from the shipped backpack and the goods table written in
        // WriteServerData; 2001 is the only chip, and its equipments list gives what it can forge.
        Assert.Equal(3, items.GetWipeGoodsNum());
        Assert.Equal(2001, items.GetGoodsByType(ItemGoods.GoodsType.CHIPS).Single().goodsId);
        Assert.Equal("洗炼石", items.GetGoods(99).goodsEntity.goods_name);
        Assert.Equal(new List<int> { 3001 }, items.GetCanForgingEquipIds(2001));
        Assert.Equal("equip_3001", items.GetIconFromId(3001));
        // An id missing from the table gives an empty icon name.
        Assert.Equal("", items.GetIconFromId(5));
        // Quality 2 maps to opaque green.
        Assert.Equal(new Color(0, 1, 0, 1), items.GetGradeColor(2));

        _Listen(items, ItemManager.UPDATE_BACKPACK, "STRENGTHEN_EQUIPMENT_FORGING_SUCCESS", "STRENGTHEN_EQUIPMENT_FORGING_FAILED");
        // 14002 carries changes, not the whole bag: a count of 0 removes the goods, and other
        // counts set or add them.
        server.Push(14002, "{\"goodsArray\": [{\"goodsId\": 99, \"goodsNum\": 0}, {\"goodsId\": 2001, \"goodsNum\": 12}, {\"goodsId\": 3101, \"goodsNum\": 2}]}");
        // Result 0 announces success and a nonzero result, here 5, announces failure; each raises
        // one event.
        server.Push(14003, "{\"result\": 0}");
        server.Push(14003, "{\"result\": 5}");
        FramesUntil(() => _events.Count == 3);
        Assert.Equal(new[] { "UPDATE_BACKPACK", "STRENGTHEN_EQUIPMENT_FORGING_SUCCESS", "STRENGTHEN_EQUIPMENT_FORGING_FAILED" }, _events);
        Assert.Null(items.GetGoods(99));
        Assert.Equal(12, items.GetGoodsNum(2001));
        Assert.Equal(ItemGoods.GoodsType.CHIPS, items.GetGoods(2001).goodsType);
        Assert.Equal(2, items.GetGoodsNum(3101));

        // The server's item info replaces the backpack.
        server.Push(14001, null);
        // The full item list from the shipped 14001 drops the 3101 and brings back three 99.
        FramesUntil(() => _events.Count == 4);
        Assert.Equal(0, items.GetGoodsNum(3101));
        Assert.Equal(3, items.GetGoodsNum(99));
    }

    [Fact]
    public void ForgingNeedsGradeLevelCoinsAndMaterialsThroughTheirRecipes()
    {
        ItemManager items = ItemManager.instance;
        // Gives the player hero 1 at level 5 and grade 1, since the hero list written for these
        // tests is empty.
        server.Push(15001, "{\"heroId\": 1, \"level\": 5, \"grade\": 1}");
        FramesUntil(() => HeroManager.instance.GetHeroInfo(1) != null);
        HeroData hero = HeroManager.instance.GetHeroByPetid(1);
        // The slot holds 3002 now; its next grade is the 3001 row of the equipment table (level 1).
        hero.equips = new[] { new EquipData { baseEquipID = new[] { 3002, 3001 } } };

        // These checks run on hero 1's first slot (index 0). Goods 99 has no recipe and is not
        // forgeable.
        Assert.True(items.IsForgingAble(1, 0));
        Assert.False(items.IsForgingAble(items.GetGoodsEntity(99)));
        Assert.True(items.IsForgingGradeEnough(1, 0));
        Assert.True(items.IsForgingLevelEnough(1, 0));
        // The cost is that of 3002 (9000), which the player cannot pay, so CanForge is false even
        // though grade, level and materials pass.
        Assert.Equal(9000, items.GetForgingCost(1, 0));
        Assert.False(items.IsForgingCostEnough(1, 0));
        Assert.False(items.CanForge(1, 0));
        Assert.False(items.IfHasEquipment(1, 0));
        // 3101 is the first material of 3002 that the bag lacks.
        Assert.Equal(3101, items.GetOneNotEnoughMaterials(items.GetGoodsEntity(3002)));
        // Three 99 make the two 3101 and the 3101 of the 3102.
        Assert.True(items.IsForgingMaterialsEnough(1, 0));

        // The hero's grade drives the grade check and the slot's own grade drives the level check,
        // as these two changes show.
        hero.dynamicData.grade = 0;
        Assert.False(items.IsForgingGradeEnough(1, 0));
        hero.equips[0].dynamicData.grade = 1;
        Assert.False(items.IsForgingLevelEnough(1, 0));
    }

    [Fact]
    public void HeldMaterialsCountOnceThroughTheRecursion()
    {
        ItemManager items = ItemManager.instance;
        GoodsEntity equip = items.GetGoodsEntity(3002);
        // The held 3101 goes to the first need; the 3102 then needs a 3101 made of a second 99.
        Assert.False(items.IsForgingMaterialsEnough(equip, new Dictionary<int, int> { { 3101, 1 }, { 99, 1 } }));
        // With two 99 the second 3101 can be made as well, so the same recipe passes.
        Assert.True(items.IsForgingMaterialsEnough(equip, new Dictionary<int, int> { { 3101, 1 }, { 99, 2 } }));
        // Goods without forging materials are not enough even against an empty holding.
        Assert.False(items.IsForgingMaterialsEnough(items.GetGoodsEntity(99), new Dictionary<int, int>()));
    }

    [Fact]
    public void StaminaGrowsAPointEachSixMinutesOfServerTimeUpToTheCap()
    {
        PlayerPhysicalStrengthManager stamina = PlayerPhysicalStrengthManager.Instance;
        // The server time is requested first, and the wait ensures its reply has arrived before
        // stamina is computed against it.
        ProtocolManager.Send(10006);
        FramesUntil(() => SenderWatcher.instance.sendCount == 0);
        // 64016 sets the server stamina and its update time. The current value adds a point per
        // six minutes since then, so 50 becomes 52 here.
        server.Push(64016, "{\"physicalStrength\": 50, \"lastUpdateTime\": 1499999000}");
        FramesUntil(() => stamina.NowServerPlayerPhyStrength == 50);
        Assert.Equal(52, stamina.NowPlayerPhyStrength);

        // 64017 keeps the previous server value, 50, as LastServerPlayerPhyStrength. The earlier
        // update time would add points to 99, but the result stops at 100.
        server.Push(64017, "{\"physicalStrength\": 99, \"lastUpdateTime\": 1499996400}");
        FramesUntil(() => stamina.NowServerPlayerPhyStrength == 99);
        Assert.Equal(50, stamina.LastServerPlayerPhyStrength);
        Assert.Equal(100, stamina.NowPlayerPhyStrength);

        // A value over the cap stays as the server gave it.
        server.Push(64016, "{\"physicalStrength\": 120, \"lastUpdateTime\": 1499996400}");
        FramesUntil(() => stamina.NowServerPlayerPhyStrength == 120);
        // The earlier Last value of 50 is left unchanged by a 64016.
        Assert.Equal(120, stamina.NowPlayerPhyStrength);
        Assert.Equal(50, stamina.LastServerPlayerPhyStrength);
        // None again, as for the next game.
        server.Push(64016, "{\"physicalStrength\": 0, \"lastUpdateTime\": 0}");
        // The wait ends on the update time, the field this push clears.
        FramesUntil(() => stamina.LastUpdatePhyStrengthTime == 0);
    }

    [Fact]
    public void HornKeepsTheLastNoticeAndLocalizesItsRow()
    {
        _Listen(HornManager.instance, HornManager.SYSTEM_NOTICE);
        // _Push waits for SYSTEM_NOTICE, so the notice is stored before GetHorn reads it.
        _Push((int)PTID.PT_BROADCAST_NOTICE, "{\"notice_id\": 1}");
        Assert.Equal("欢迎来到游戏", HornManager.instance.GetHorn(1).content);
        // No row 5: the row is built from the last notice.
        HornList built = HornManager.instance.GetHorn(5);
        // The fallback row takes the last notice's id and text.
        Assert.Equal(1, built.id);
        Assert.Equal("欢迎来到游戏", built.content);

        // A failed push keeps the notice and still tells.
        server.Push((int)PTID.PT_BROADCAST_NOTICE, "", 1);
        // Two events in all: the failed push raises SYSTEM_NOTICE again while notice_id stays 1.
        FramesUntil(() => _events.Count == 2);
        Assert.Equal(1, HornManager.instance.horn.notice_id);
    }

    [Fact]
    public void InnerNoticesComeByListAndAskForTheirPictures()
    {
        // Registering with the facade lets the mediator receive PRE_NOTICES; its removal is queued
        // for Dispose.
        Notes notes = new Notes();
        Facade.Instance.RegisterMediator(notes);
        _removes.Add(() => Facade.Instance.RemoveMediator(notes.MediatorName));
        // An empty list, a failed answer and one notice are sent in turn. Only the last ends up in
        // updateNotices, and the mediator receives one PRE_NOTICES in all.
        server.Push((int)PTID.PT_GETANOUNCEMENTCTN, "[]");
        // A failed answer is no list.
        server.Push((int)PTID.PT_GETANOUNCEMENTCTN, "[{\"pic_url\": \"notices_pic/b.png\"}]", 1);
        server.Push((int)PTID.PT_GETANOUNCEMENTCTN, "[{\"pic_url\": \"notices_pic/a.png\"}]");
        FramesUntil(() => InnerNoticesManager.instance.updateNotices.Exists(notice => notice.pic_url == "notices_pic/a.png"));
        Assert.Single(InnerNoticesManager.instance.updateNotices);
        Assert.Equal(new[] { "PRE_NOTICES" }, notes.got);
    }

    /// <summary>
    /// Target object for the weak listener; its Count method is the handler.
    /// </summary>
    private class Counter
    {
        public int count;
        public void Count() { count++; }
    }

    [Fact]
    public void AWeakListenerHearsWhileItsTargetLives()
    {
        Counter counter = new Counter();
        _AddWeak(counter);
        // The forced collection would reclaim a delegate held only weakly. The test expects one
        // call, so the listener survives while counter, its target, is still in use below.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        EventManager.Dispatch(this, "weak");
        Assert.Equal(1, counter.count);
    }

    /// <summary>The delegate made here is held by nothing else.</summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void _AddWeak(Counter counter)
    {
        // The last argument asks for a weak listener.
        EventManager.AddListener<Action>(this, "weak", counter.Count, true);
    }

    [Fact]
    public void LotteryKeepsTheLatestDrawAndStonesComeByStar()
    {
        LotteryGoodsDownManager lottery = LotteryGoodsDownManager.Instance;
        // The second UpdateData replaces the first draw: the list, the lottery id and the heroes
        // that IsInOldTeam checks all come from the latest.
        lottery.UpdateData(new BuyLotteryGoodsResult { Item = new lotteryItem[2], hero = new[] { new lotteryHero { heroId = 3 } }, lotteryId = 4 });
        lottery.UpdateData(new BuyLotteryGoodsResult { Item = new[] { new lotteryItem() }, hero = new[] { new lotteryHero { heroId = 5 } }, lotteryId = 6 });
        Assert.Single(lottery.downGoodsList);
        Assert.Equal(6, lottery.LotteryId);
        Assert.True(lottery.IsInOldTeam(5));
        Assert.False(lottery.IsInOldTeam(3));
        // The guide goods 2001 is the chip of hero 1.
        Assert.True(lottery.IsGuideHero(1));
        // IsGuideHero takes the hero id, not the goods id.
        Assert.False(lottery.IsGuideHero(2001));

        // Star level 2 gives 20 stones; a star level with no row gives -1.
        Assert.Equal(20, HeroToStoneManager.Instance.GetStoneNumByStarLevel(2));
        Assert.Equal(-1, HeroToStoneManager.Instance.GetStoneNumByStarLevel(4));
    }

    [Fact]
    public void ItemIconShowsChipsEquipmentAndTheBadgeOfAnUnusedSlot()
    {
        // Takes an icon from the UI pool and fills it from goods 2001 with a count of 5.
        ImageIcon icon = Pool.GetUI<ImageIcon>("GUI_ImageIcon");
        icon.UpdateContent(2001, 5);
        Assert.Equal("hero_1", icon.imgIcon.spriteName);
        // Chips use the chip variant of the grade frame plus the part sprite from the goods row,
        // and they show the count.
        Assert.Equal("bg_h02_chip", icon.imgGrade.spriteName);
        Assert.Equal("part_chip", icon.imgPart.spriteName);
        Assert.Equal("5", icon.txtCount.text);
        Assert.False(icon.isCan.gameObject.activeSelf);

        // A mercenary's six slots use 3001, which the bag holds.
        EquipData slot = new EquipData { baseEquipID = new[] { 3001 } };
        // Every one of the six slots is the same EquipData object, so changes to slot apply to all
        // of them.
        HeroManager.instance.mercenaries.Add(new HeroData { tplID = 1, equips = Enumerable.Repeat(slot, 6).ToArray() });
        icon.UpdateContent(3001, 1);
        // Equipment draws its icon sliced, hides the part sprite and the count, and shows the
        // isCan badge while the slot is unused.
        Assert.Equal(UISprite.Type.Sliced, icon.imgIcon.type);
        Assert.Equal("bg_h01", icon.imgGrade.spriteName);
        Assert.False(icon.imgPart.gameObject.activeSelf);
        Assert.False(icon.txtCount.enabled);
        Assert.True(icon.isCan.gameObject.activeSelf);
        // Enabling the shared slot enables all six, and the badge goes away.
        slot.dynamicData.isEnabled = true;
        icon.UpdateContent(3001, 1);
        Assert.False(icon.isCan.gameObject.activeSelf);
        // A layout without the part sprite.
        icon.GetComponent<Layout_ImageIcon>().imgPart = null;
        // With imgPart null the update still sets the icon, skipping the missing part sprite.
        icon.UpdateContent(99, 1);
        Assert.Equal("goods_99", icon.imgIcon.spriteName);
    }

    [Fact]
    public void HoldingAnIconShowsItsDetailsUntilTheTouchEnds()
    {
        ImageIcon icon = Pool.GetUI<ImageIcon>("GUI_ImageIcon");
        icon.UpdateContent(2001, 1);
        // Pressing opens the details panel, found by path under the game UI root; the mask
        // collider stays off while the touch is held.
        UICamera.Notify(icon.gameObject, "OnPress", true);
        WipeRewardInfo info = GameObject.Find(UI + "GUI_WipeRewardItemInfoPanel").GetComponent<WipeRewardInfo>();
        Assert.Equal("英雄碎片", info.txtItemName.text);
        Assert.Equal("集齐可召唤英雄", info.txtItemDes.text);
        Assert.Equal("part_chip", info.imgPart.spriteName);
        Assert.False(info.Mask.GetComponent<BoxCollider>().enabled);
        // Releasing over the icon closes the panel.
        UICamera.Notify(icon.gameObject, "OnPress", false);
        Assert.False(info.gameObject.activeSelf);

        // Equipment shows its stats; a touch ending elsewhere (on the mask, over all else) closes the details too.
        icon.UpdateContent(3001, 1);
        UICamera.Notify(icon.gameObject, "OnPress", true);
        Assert.True(info.gameObject.activeSelf);
        Assert.Equal("+10", info.txtItemDes.text);
        Assert.Equal("100", info.txtItemPrice.text);
        Assert.Equal("bg_h01", info.pngItemGrade.spriteName);
        Assert.False(info.imgPart.gameObject.activeSelf);
        Frames(3);
        // Tap returns whether the mask took the touch; one frame later the panel is closed.
        Assert.True(UICamera.Tap(info.Mask));
        Frames(1);
        Assert.False(info.gameObject.activeSelf);

        // A layout without the part image.
        info.GetComponent<Layout_WipeRewardInfo>().imgPart = null;
        icon.UpdateContent(99, 1);
        UICamera.Notify(icon.gameObject, "OnPress", true);
        // Goods 99 sells for 10 in the written table, and the panel still fills without a part
        // image.
        Assert.Equal("10", info.txtItemPrice.text);
    }
}

/*
 * Exercises the formation, battle reward, guild mercenary and mercenary detail screens. It starts
 * from the town and clicks through scene paths with Program.Command, then checks labels, sprites
 * and the requests sent to the test server. Notifications that the tests listen for are logged
 * into _notes by a Recorder mediator registered in the constructor. Dispose removes that mediator,
 * three additional modules and the saved teams, so nothing carries over to the next test. The
 * helpers wait for an object to appear, plus 15 frames, before they read from it or click it.
 */
using System.Collections.Generic;
using Basic.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

public class FormationTests : GameFixture
{
    private const string UI = "GUI_SCENE_Game/", F = UI + "GUI_FormationPanel/", G = UI + "GUI_GuildMercenaryPanel/", I = UI + "GUI_MercenaryInfoPanel/heroInfoItem/";
    /// <summary>
    /// Shared with the Recorder, so a test can read what it logged and clear it between steps.
    /// </summary>
    private readonly List<string> _notes = new List<string>();

    /// <summary>Takes the notifications whose screens are not in the game.</summary>
    private class Recorder : Mediator
    {
        private readonly List<string> _notes;

        public Recorder(List<string> notes) : base("Recorder") { _notes = notes; }

        public override IList<string> ListNotificationInterests()
        {
            // Only the notifications named here reach HandleNotification. Some are literal names
            // and some are Notifications constants.
            return new[] { "SHOW_TOTURIAL", "SHOW_SELECT_MERCENARY_PANEL", "SHOW_ONE_MERCENARY_DETAIL_PANEL", Notifications.SHOW_MERCENARY_SKILL_PANEL, Notifications.HIDE_MERCENARY_SKILL_PANEL, Notifications.HIDE_ONE_MERCENARY_DETAIL_PANEL };
        }

        public override void HandleNotification(INotification note)
        {
            // A ToturialType body is appended after a space, giving entries such as "SHOW_TOTURIAL
            // UP_LEVEL_MAX". Any other notification keeps just its name.
            _notes.Add(note.Body is ToturialType ? note.Name + " " + note.Body : note.Name);
        }
    }

    public FormationTests()
    {
        // Registered before any click, so notifications sent while entering the town are logged
        // too.
        Facade.Instance.RegisterMediator(new Recorder(_notes));
        // Windows that earlier tests left open would keep the town's buildings from touches.
        Panel.allPanels.Clear();
        // tk2d buttons have their own touch switch, which is reset here as well.
        tk2dButton.disableTouch = false;
    }

    public override void Dispose()
    {
        // Removed by the name that the Recorder passes to its base constructor.
        Facade.Instance.RemoveMediator("Recorder");
        foreach (System.Type module in new[] { typeof(FormationModule), typeof(GuildModule), typeof(BookModule) })
        {
            ModuleManager.instance.RemoveAdditionalModule(module);
        }
        // Clearing the teams stops a formation saved in one test from showing up in the next.
        HeroManager.instance.teams.Clear();
        base.Dispose();
    }

    private static void _Town()
    {
        Enter();
        // Waits for the town, the four mercenaries, the end of any fade, and touch enabled. Before
        // all of these, clicks on the buttons may not land.
        FramesUntil(() => GameObject.Find("Game/town") != null && HeroManager.instance.mercenaries.Count == 4 && !AutoFade.Fading && !UICamera.disableTouch);
    }

    private static void _Click(string path)
    {
        // Command answers "clicked" only when the click lands. Any other answer, such as "no touch
        // reaches it", fails the test.
        Assert.Equal("clicked", Program.Command("click " + path));
    }

    private static GameObject _Open(string path)
    {
        FramesUntil(() => GameObject.Find(path) != null);
        // The extra 15 frames let the panel finish opening before anything in it is read or
        // clicked.
        Frames(15);
        return GameObject.Find(path);
    }

    private static string _Text(string path)
    {
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }

    private static string _Sprite(string path)
    {
        return GameObject.Find(path).GetComponent<UISprite>().spriteName;
    }

    /// <summary>From the town's battle building, Axe and Ranger go to fight.</summary>
    private void _Fight()
    {
        _Town();
        _Click("Game/town/btnBattle");
        _Open(F + "scroll/third/hero0");
        Assert.Equal(new[] { "Axe", "Knight", "Ranger", "Mage" }, new[] { _Text(F + "scroll/first/hero0/txtName"), _Text(F + "scroll/first/hero1/txtName"), _Text(F + "scroll/second/hero0/txtName"), _Text(F + "scroll/third/hero0/txtName") });
        _Click(F + "scroll/first/hero0");
        _Click(F + "scroll/second/hero0");
        // 220 is the combined power of Axe and Ranger, the two heroes picked.
        Assert.Equal("220", _Text(F + "txtPower"));
        Assert.NotNull(GameObject.Find(F + "scroll/second/hero0/selected"));
        // With two heroes picked, Fight brings up the dota_no_five_hero alert, and its OK goes on
        // to the battle.
        _Click(F + "btnFight");
        _Open(UI + "GUI_Alert");
        Assert.Equal(OTManager.Get("dota_no_five_hero"), _Text(UI + "GUI_Alert/txtContent"));
        _Click(UI + "GUI_Alert/btnOK");
        FramesUntil(() => GameObject.Find(UI + "GUI_DotaUI/enemy1") != null);
        Frames(1);
        // Team [[1,2]] holds Axe and Ranger, whose template ids the next test finds on side 0.
        Assert.True(Sent("32006{\"type\":0,\"teams\":[[1,2]],\"enemy\":[]}"));
        Assert.Null(GameObject.Find(F));
    }

    [Fact]
    public void TheFormationsFightRunsUntilOneSideIsDeadThenShowsTheCardsAndTheDropsPickedUp()
    {
        _Fight();
        Assert.Equal(new[] { 1, 2 }, Hero.allHeros.FindAll(h => h.teamID == 0).ConvertAll(h => h.dynamicData.tplID));
        // Winner 0 is the side with teamID 0, which holds the player's picked heroes.
        FramesUntil(() => MatchManager.instance.match.winner == 0);
        Assert.Null(GameObject.Find(UI + "GUI_DotaUI"));
        // Waits until the reward window counts up to 2 items and 100 coins.
        FramesUntil(() => _Text(UI + "GUI_CopyReward/txtItem") == "2" && _Text(UI + "GUI_CopyReward/txtCoin") == "100");
        Assert.Equal("4", _Text(UI + "GUI_CopyReward/heroes/card0/lv"));
        Assert.Equal("3", _Text(UI + "GUI_CopyReward/heroes/card1/lv"));
        // Cleared here so that only notifications caused by OK are checked.
        _notes.Clear();
        _Click(UI + "GUI_CopyReward/btnOK");
        Frames(1);
        Assert.Null(GameObject.Find("Match"));
        Assert.Null(GameObject.Find(UI + "GUI_CopyReward"));
        // Back in the town: its tutorial of the return.
        Assert.Equal(new[] { "SHOW_TOTURIAL" }, _notes);
    }

    [Fact]
    public void HoldingAnEnemysPortraitShowsItsDetailsUntilReleased()
    {
        _Fight();
        string enemy = UI + "GUI_DotaUI/enemy0";
        Assert.Equal(new[] { "2", "hero_4", "bg_h01" }, new[] { _Text(enemy + "/lv"), _Sprite(enemy + "/img"), _Sprite(enemy) });
        Assert.Single(GameObject.Find(enemy + "/stars").GetComponent<Phalanx>().items);
        Assert.Null(GameObject.Find(enemy + "/merc"));
        // Press and release are separate commands, so the detail panel can be checked while the
        // portrait is held.
        Assert.Equal("pressed", Program.Command("press " + enemy));
        // The held enemy is a level 2 Knight with 60 health and 5 attack.
        Assert.Equal(new[] { "Knight", "2", "60", "5" }, System.Array.ConvertAll(new[] { "txtName", "txtLevel", "txtHealth", "txtAttack" }, n => _Text(UI + "GUI_EnemyDetailedInfoPanel/" + n)));
        Assert.Equal("released", Program.Command("release " + enemy));
        Assert.Null(GameObject.Find(UI + "GUI_EnemyDetailedInfoPanel"));
    }

    [Fact]
    public void DropsAreClickedOrPickedUpThenCountedAndRecycledAndCountAtOnceInAQte()
    {
        Enter();
        HeroDynamicData opp = new HeroDynamicData { tplID = 4, health = 10, action = "ShootBall", layout = "interval=100000" };
        // One hero of template 1 faces two enemies that share the single opp object.
        DotaMatch match = MatchManager.instance.StartMatch(new List<HeroDynamicData> { new HeroDynamicData { tplID = 1, action = "ShootBall", layout = "interval=100000" } }, new List<HeroDynamicData> { opp, opp });
        DotaProxy proxy = Facade.Instance.RetrieveProxy(DotaProxy.NAME) as DotaProxy;
        // The rewards are two of item 99 (type 3) and 100 coins (type 1).
        proxy.data.rewards = new[] { new DotaReward { type = 3, count = 2, item_id = 99 }, new DotaReward { type = 1, count = 100 } };
        Hero.allHeros[1].health = 0;
        // After one enemy dies, two droppers are found under the 2D UI layer.
        ItemRewardDroper[] drops = Scene.Instance.uiLayer2D.GetComponentsInChildren<ItemRewardDroper>();
        Assert.Equal(2, drops.Length);
        Frames(35);
        Assert.Equal(2, ItemRewardDroper.GetPickUpNum());
        _Click(UI + "GUI_DotaGoodReward");
        Assert.Equal("goods_99", _Sprite(UI + "GUI_DotaGoodReward/goods"));
        Frames(20);
        // Twenty frames after the click, one item is counted and the first drop is inactive.
        Assert.Equal(1, proxy.pickedUpItem);
        Assert.False(drops[0].gameObject.activeSelf);
        // While the QTE pause is on, killing the last enemy counts the 100 coins at once and opens
        // no coin window.
        match.isQtePause = true;
        Hero.allHeros[2].health = 0;
        Assert.Equal(100, proxy.pickedUpCoin);
        Assert.Null(GameObject.Find(UI + "GUI_DotaCoinReward"));
        // The match is over: what is left is picked up.
        Frames(70);
        Assert.Equal(2, proxy.pickedUpItem);
        Assert.False(drops[1].gameObject.activeSelf);
        // Calling QteRemoveAll after every drop is picked up leaves the count at 2, so no drop is
        // counted twice.
        ItemRewardDroper.QteRemoveAll();
        Assert.Equal(2, proxy.pickedUpItem);
    }

    [Fact]
    public void AHeroCardFillsItsExpUpToTheLevelCap()
    {
        Enter();
        Facade.Instance.RegisterProxy(new DotaProxy());
        HeroData low = HeroManager.instance.GetHeroByPetid(2), top = HeroManager.instance.GetHeroByPetid(1);
        top.dynamicData.level = 11;
        // Axe starts at level 11 with 6500 exp, 100 below the 6600 cap.
        top.dynamicData.exp = 6500;
        // Each card receives the 300 exp shown as "EXP+300".
        Pool.GetUI<CopyDotaReward>(ResConfig.GUI_COPY_REWARD).UpdateContent(new List<HeroData> { low, top }, 300);
        string card = UI + "GUI_CopyReward/heroes/card";
        Frames(60);
        // Ranger's 200 + 300 passes level 2's end (300); Axe stops at the cap (player level 12: 6600).
        Assert.Equal(new[] { 500, 6600 }, new[] { low.dynamicData.exp, top.dynamicData.exp });
        Assert.Equal(new[] { "3", "EXP+300", OTManager.Get("goods_has_leveled_up") }, new[] { _Text(card + "0/lv"), _Text(card + "0/exp"), _Text(card + "0/txtLvUpMsg") });
        Assert.Equal(0.67f, GameObject.Find(card + "0/bar").GetComponent<UISlider>().value, 2);
        // The levelled-up card shows its lvup label fully opaque and an upgradeFX object. It has
        // no full mark, and its bar uses notFullExpColor.
        Assert.Equal(1f, GameObject.Find(card + "0/lvup").GetComponent<UILabel>().alpha);
        GameObject fx = GameObject.Find(card + "0/upgradeFX");
        Assert.NotNull(fx);
        Assert.Null(GameObject.Find(card + "0/full"));
        Assert.Equal(HeroManager.instance.notFullExpColor, GameObject.Find(card + "0/bar/fg").GetComponent<UISprite>().color);
        // The capped card sits at level 12 with the full mark and fullExpColor, and raises the
        // UP_LEVEL_MAX tutorial.
        Assert.Equal("12", _Text(card + "1/lv"));
        Assert.NotNull(GameObject.Find(card + "1/full"));
        Assert.Equal(HeroManager.instance.fullExpColor, GameObject.Find(card + "1/bar/fg").GetComponent<UISprite>().color);
        Assert.Contains("SHOW_TOTURIAL UP_LEVEL_MAX", _notes);
        // The effect's particles end, and it goes back to the pool.
        Frames(45);
        Assert.False(fx.activeSelf);
        // Pool.Get returns the same object, so the effect was put back into the pool rather than
        // destroyed.
        Assert.Same(fx, Pool.Get("upgradeFX", null));
    }

    [Fact]
    public void GuildTeamsHaveTheirButtonsAndAreSavedUnlessAllEmpty()
    {
        _Town();
        // Pushing 32004 with type 4 and two empty teams opens the formation panel in guild team
        // mode, with no click.
        server.Push(32004, "{\"type\": 4, \"teams\": [[], []]}");
        _Open(F + "teamBtns/phx/team1");
        Assert.Equal(new[] { "gh11", "gh12", OTManager.Get("guild_team_2"), "0/5" }, new[] { _Sprite(F + "teamBtns/phx/team0"), _Sprite(F + "teamBtns/phx/team1"), _Text(F + "teamBtns/phx/team1/teamNum"), _Text(F + "teamBtns/phx/team1/num") });
        // In this mode the fight button has no imgFight child.
        Assert.Null(GameObject.Find(F + "btnFight/imgFight"));
        _Click(F + "btnGuildTeamSave");
        Frames(2);
        // Saving while both teams are empty shows the guild_team_empty toast and leaves the panel
        // open.
        Assert.Equal(OTManager.Get("guild_team_empty"), _Text(UI + "GUI_SHOW/Label"));
        // Selecting team1 first makes the hero picked next go into that team, so its count reads
        // 1/5.
        _Click(F + "teamBtns/phx/team1");
        _Click(F + "scroll/third/hero0");
        Assert.Equal("1/5", _Text(F + "teamBtns/phx/team1/num"));
        _Click(F + "btnGuildTeamSave");
        Assert.Null(GameObject.Find(F));
        // The save request carries [[],[3]]: team0 stays empty and team1 holds pet 3, the hero at
        // scroll/third/hero0.
        FramesUntil(() => Sent("32005{\"type\":4,\"teams\":[[],[3]],\"enemy\":[]}"));
    }

    [Fact]
    public void APvpDefenceIsConfirmedAndSavedAsThePvpTeam()
    {
        _Town();
        // Type 2 with one empty team opens the panel with a confirm image and text, instead of
        // imgFight.
        server.Push(32004, "{\"type\": 2, \"teams\": [[]]}");
        _Open(F + "btnFight/imgConfirm");
        Assert.Null(GameObject.Find(F + "btnFight/imgFight"));
        Assert.True(GameObject.Find(F + "btnFight/txtfight").GetComponent<UILabel>().enabled);
        Assert.Equal("确定", _Text(F + "btnFight/txtfight"));
        _Click(F + "btnFight");
        Frames(2);
        // Confirming with no hero picked shows select_hero_to_fight and keeps the panel open.
        Assert.Equal(OTManager.Get("select_hero_to_fight"), _Text(UI + "GUI_SHOW/Label"));
        _Click(F + "scroll/first/hero1");
        _Click(F + "btnFight");
        _Open(UI + "GUI_Alert");
        // With one hero picked, the dota_defense_no_five_hero alert appears. Its OK closes the
        // panel and saves the PVP team.
        Assert.Equal(OTManager.Get("dota_defense_no_five_hero"), _Text(UI + "GUI_Alert/txtContent"));
        _Click(UI + "GUI_Alert/btnOK");
        Assert.Null(GameObject.Find(F));
        // first/hero1 is the Knight, saved as pet id 4.
        Assert.Equal(new List<int> { 4 }, HeroManager.instance.GetTeamHeroIDs(TeamSaveType.PVP));
    }

    [Fact]
    public void AGuildDefenceShowsTheEnemyTeamsAndQuitsWhenItsTimeIsUp()
    {
        _Town();
        // Pushing 32004 with no body opens the guild defence view, which shows attack value 500
        // and two enemy teams.
        server.Push(32004);
        _Open(F + "time/phx/enemy1");
        Assert.Equal("500", _Text(F + "time/atkValue"));
        Assert.Null(GameObject.Find(F + "time/phx/enemy0/txtdead"));
        Assert.NotNull(GameObject.Find(F + "time/phx/enemy1/txtdead"));
        // Only the first of the three team buttons is enabled.
        Assert.Equal(new[] { true, false, false }, GameObject.Find(F + "teamBtns/phx").GetComponent<Phalanx>().items.ConvertAll(b => b.GetComponent<UIButton>().isEnabled));
        Assert.Equal(OTManager.Get("gui_GEDP_time", "59"), _Text(F + "time/txtTimeCount"));
        Frames(1780);
        // The countdown, which starts at 59, runs out and the panel closes itself with no click.
        FramesUntil(() => GameObject.Find(F) == null);
    }

    [Fact]
    public void AFormationPushedOverAnOpenOneTakesItsPlace()
    {
        _Town();
        _Click("Game/town/btnBattle");
        _Open(F + "scroll/third/hero0");
        // Pushed while the battle formation is open, so the new panel takes the old one's place.
        server.Push(32004);
        _Open(F + "time/phx/enemy1");
        _Click(F + "scroll/third/hero0");
        // The click reaches the pushed panel, whose team0 count becomes 2/5.
        Assert.Equal("2/5", _Text(F + "teamBtns/phx/team0/num"));
    }

    [Fact]
    public void AHiredMercenaryAsksForItsCostBeforeTheCountOfHeroesAndIsNotSavedInTheTeam()
    {
        _Town();
        // A saved hero the player does not own is left out.
        HeroManager.instance.teams[0] = new List<int> { 9 };
        _Click("Game/town/btnBattle");
        _Open(F + "btnAllGuildMercenaries");
        // Pet 9 is not owned, so it adds no power and is left out of the team.
        Assert.Equal("0", _Text(F + "txtPower"));
        _Click(F + "btnAllGuildMercenaries");
        _Open(F + "scroll/secondMercenary/hero0");
        Assert.Null(GameObject.Find(F + "scroll/first"));
        Assert.NotNull(GameObject.Find(F + "scroll/secondMercenary/hero0/merc"));
        _Click(F + "scroll/secondMercenary/hero0");
        // Fight first asks for the hire cost: 50, owner Ally, hero Ranger. The dota_no_five_hero
        // alert comes only after OK.
        _Click(F + "btnFight");
        _Open(UI + "GUI_Alert");
        Assert.Equal(OTManager.Get("exploy_cost", "50", "Ally", "Ranger"), _Text(UI + "GUI_Alert/txtContent"));
        _Click(UI + "GUI_Alert/btnOK");
        Frames(15);
        Assert.Equal(OTManager.Get("dota_no_five_hero"), _Text(UI + "GUI_Alert/txtContent"));
        _Click(UI + "GUI_Alert/btnOK");
        // Team 0 is saved with no ids, because the mercenary is not saved and pet 9 is dropped.
        Assert.Empty(HeroManager.instance.GetTeamHeroIDs(0));
    }

    [Fact]
    public void APickedMercenaryIsTakenOutAfterTheHireListIsAskedAgain()
    {
        _Town();
        _Click("Game/town/btnBattle");
        _Open(F + "btnAllGuildMercenaries");
        _Click(F + "btnAllGuildMercenaries");
        _Open(F + "scroll/secondMercenary/hero0");
        _Click(F + "scroll/secondMercenary/hero0");
        // Switching to own heroes and back asks for the hire list again, where the picked
        // mercenary still shows as selected.
        _Click(F + "btnAllMyHeroes");
        _Click(F + "btnAllGuildMercenaries");
        _Open(F + "scroll/secondMercenary/hero0/selected");
        // Clicking it again takes it out of the team, so the power falls back to 0.
        _Click(F + "scroll/secondMercenary/hero0");
        Assert.Equal("0", _Text(F + "txtPower"));
    }

    [Fact]
    public void GuildMercenariesShowAllAndMineAndDispatchWhileAPlaceIsFree()
    {
        _Town();
        _Click("Game/town/btnGuild");
        _Open(G + "AllMercenaries/phxAllMercenaries/all1");
        Assert.Equal(new[] { "Ally", "Tester" }, new[] { _Text(G + "AllMercenaries/phxAllMercenaries/all0/txtOwner"), _Text(G + "AllMercenaries/phxAllMercenaries/all1/txtOwner") });
        Assert.NotNull(GameObject.Find(G + "AllMercenaries/phxAllMercenaries/all0/merc"));
        _Click(G + "btnMyMercenaries");
        // One mercenary is dispatched out of mercenaryMaxAmount places, and the maximum is 2 here.
        Assert.Equal(OTManager.Get("dispatch_amount", "1", "2"), _Text(G + "MyMercenaries/txtMyMercenary"));
        Assert.Equal("hero_1", _Sprite(G + "MyMercenaries/phxMyMercenaries/mine0/photo/img"));
        // The second slot is free and has no photo.
        Assert.Null(GameObject.Find(G + "MyMercenaries/phxMyMercenaries/mine1/photo"));
        // With a place free, dispatch sends SHOW_SELECT_MERCENARY_PANEL.
        _Click(G + "MyMercenaries/btnDispatch");
        Assert.Contains("SHOW_SELECT_MERCENARY_PANEL", _notes);
        // With the maximum lowered to 1, no place is left, so dispatch shows the
        // no_position_for_dispatching toast instead.
        GuildManager.instance.mercenaryMaxAmount = 1;
        _Click(G + "MyMercenaries/btnDispatch");
        Frames(2);
        Assert.Equal(OTManager.Get("no_position_for_dispatching"), _Text(UI + "GUI_SHOW/Label"));
        _Click(G + "MyMercenaries/btnDesc");
        _Open(UI + "GUI_DescPanel");
        Assert.Equal(new[] { OTManager.Get("gui_Notice"), OTManager.Get("guild_mercenary_desc") }, new[] { _Text(UI + "GUI_DescPanel/txtTitle"), _Text(UI + "GUI_DescPanel/txtDesc") });
        _Click(UI + "GUI_DescPanel/btnClose");
        _Click(G + "btnClose");
        Assert.Null(GameObject.Find(G));
    }

    [Fact]
    public void AMercenarysDetailShowsItsHeroAndOpensOneSidePanelAtATime()
    {
        _Town();
        _Click("Game/town/btnGuild");
        _Open(G + "AllMercenaries/phxAllMercenaries/all0");
        _Click(G + "AllMercenaries/phxAllMercenaries/all0");
        _Open(I + "desc");
        // The first entry is Ally's level 20 Mage, at level 5 with 100 of 500 exp.
        Assert.Equal(new[] { "Ally", "20", "Mage", "210", "5", "100/500" }, System.Array.ConvertAll(new[] { "desc/txtPlayerName", "desc/txtPlayerLevel", "heroName", "desc/txtPower", "desc/txtLevel", "desc/txtExp" }, n => _Text(I + n)));
        Assert.Equal(new[] { "goods_99", "Intelligence", "bg_h04", "StarFull", "StarEmpty", "equip_3001" }, System.Array.ConvertAll(new[] { "desc/playerFrame", "type", "heroName/heroNameFrame", "star/star3", "star/star4", "equip6" }, n => _Sprite(I + n)));
        Assert.Single(GameObject.Find(I + "equip1/Stars").GetComponent<Phalanx>().items);
        Assert.Null(GameObject.Find(I + "equip6/Stars"));
        // equip6 is greyed and has no stars, and equip1's button is disabled.
        Assert.Equal(UIUtil.GrayColor, GameObject.Find(I + "equip6").GetComponent<UISprite>().color);
        Assert.False(GameObject.Find(I + "equip1").GetComponent<UIButton>().isEnabled);
        _Click(I + "btnSkillUp");
        _Click(I + "btnDetailInfo");
        // Each side button hides the other side's panel before showing its own, so only one is
        // open at a time. Tutorial notes are filtered out.
        Assert.Equal(new[] { "HIDE_ONE_MERCENARY_DETAIL_PANEL", "SHOW_MERCENARY_SKILL_PANEL", "HIDE_MERCENARY_SKILL_PANEL", "SHOW_ONE_MERCENARY_DETAIL_PANEL" }, _notes.FindAll(n => n != "SHOW_TOTURIAL"));
        Assert.Equal(new[] { "xinzenganniu2", "xinzenganniu" }, new[] { _Sprite(I + "btnDetailInfo"), _Sprite(I + "btnSkillUp") });
        _Click(I + "heroIcon");
        // A click on heroIcon blocks touch for a while, so an immediate second click does not
        // land. After 31 frames it lands again.
        Assert.Equal("no touch reaches it", Program.Command("click " + I + "heroIcon"));
        Frames(31);
        _Click(I + "heroIcon");
        _Click(UI + "GUI_MercenaryInfoPanel/btnClose");
        Assert.Null(GameObject.Find(UI + "GUI_MercenaryInfoPanel"));
        // Closing the info panel leaves the guild mercenary panel open beneath it.
        Assert.NotNull(GameObject.Find(G));
    }
}

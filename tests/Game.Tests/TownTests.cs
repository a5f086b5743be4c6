/*
 * Enters the town against the test server and checks its startup requests, HUD, tutorials,
 * building taps, markers and chat. Notifications that no screen handles here are caught by
 * Recorder and added to _notes as their name followed by their body. The constructor also adds the
 * server's HTTP request lines to requests, so Sent sees both kinds. Dispose undoes what the tests
 * leave on shared managers: the recorder, the PVP operate flag and the lottery free times.
 * _EnterTown enters and waits for a HUD that takes taps. _Click asserts that a tap landed, _Hint
 * reads the floating notice, and _Send posts a notification through the facade.
 */
using System.Collections.Generic;
using System.IO;
using Basic.Managers;
using Config;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

public class TownTests : GameFixture
{
    /// <summary>
    /// Path prefixes for the UI root, the town HUD, and the town's buildings.
    /// </summary>
    private const string UI = "GUI_SCENE_Game/", HUD = UI + "GUI_TownUIBar/", TOWN = "Game/town/";
    private readonly List<string> _notes = new List<string>();

    /// <summary>Takes the notifications that no screen of the game handles here.</summary>
    private class Recorder : Mediator
    {
        private readonly List<string> _notes;

        public Recorder(List<string> notes) : base("Recorder") { _notes = notes; }

        public override IList<string> ListNotificationInterests()
        {
            return new[] { "SHOW_TOTURIAL", "HIDE_SELECT_PANEL", "HIDE_TOWNUI_RIGHT_BAR", "HIDE_HERO_PANEL", "HIDE_BACKPACK", "SHOW_TASK_PANEL", "SHOW_SHOP", "SHOW_BATTLE_PANEL" };
        }

        public override void HandleNotification(INotification note)
        {
            // A body sent as an object[] is logged by its first element, so the task panel's pair
            // logs as "SHOW_TASK_PANEL 0". Trim drops the trailing space when there is no body.
            object body = note.Body is object[] pair ? pair[0] : note.Body;
            _notes.Add((note.Name + " " + body).Trim());
        }
    }

    public TownTests()
    {
        // HTTP request lines join the socket requests, so Sent also sees "GET ..." lines.
        server.onHttpRequest = line => { lock (requests) { requests.Add(line); } };
        Facade.Instance.RegisterMediator(new Recorder(_notes));
    }

    public override void Dispose()
    {
        Facade.Instance.RemoveMediator("Recorder");
        // These singletons outlive a test, so values the tests set on them are cleared before the
        // next test.
        PVPManager.instance.isOperate = false;
        LotteryGoodsManager.Instance.freeTime.Clear();
        base.Dispose();
    }

    private static TownUI _EnterTown(int level = 12)
    {
        Enter();
        // The level is set after Enter and before the town is up, so the town starts at that
        // level.
        PlayerManager.me.playerLevel = level;
        // Waits until the HUD exists, the fade has ended and touch is on, so taps reach it.
        FramesUntil(() => GameObject.Find(HUD) != null && !AutoFade.Fading && !UICamera.disableTouch);
        return GameObject.Find(HUD).GetComponent<TownUI>();
    }

    private static void _Click(string path)
    {
        Assert.Equal("clicked", Program.Command("click " + path));
    }

    /// <summary>The notice's text, once it is up and touch is back.</summary>
    private static string _Hint()
    {
        // Two frames let the notice come up before its label is read.
        Frames(2);
        return GameObject.Find(UI + "GUI_SHOW/Label").GetComponent<UILabel>().text;
    }

    private static void _Send(string name, object body = null)
    {
        Facade.Instance.SendNotification(name, body);
    }

    [Fact]
    public void EnteringFadesToTheTownAndSendsTheStartUpRequestsOfThePlayersLevel()
    {
        Enter();
        // Set before the town starts.
        PlayerManager.me.playerLevel = 14;
        // Right after Enter the fade is still running and the town is not built.
        Assert.True(AutoFade.Fading);
        Assert.Null(GameObject.Find("Game"));
        FramesUntil(() => !AutoFade.Fading);
        Assert.NotNull(GameObject.Find(TOWN + "btnPVP"));
        Assert.IsType<TownMediator>(Facade.Instance.RetrieveMediator(TownMediator.NAME));
        Assert.Contains("HIDE_SELECT_PANEL", _notes);
        // These two requests come last, so once they are seen the whole startup set has been sent.
        FramesUntil(() => Sent("22002{\"type_id\":2}") && Sent("GET /log_player_action?comType=1&playerId=0 HTTP/1.1"));
        // Startup requests the town sends at every level.
        foreach (string request in new[] { "17001", "18001", "19001", "18002", "19002", "20001", "21001", "22001", "18003", "13020", "30001", "31001" })
        {
            Assert.True(Sent(request), request);
        }
        // One request per activity chapter at 14, none for the prophecy's before 55.
        Assert.True(Sent("22002{\"type_id\":1}") && Sent("22002{\"type_id\":2}"));
        Assert.False(Sent("22002{\"type_id\":6}"));
    }

    [Fact]
    public void TheSimulatorEntersTheTownWithNoServer()
    {
        // A first start (no saved tables) against a port where no server listens.
        Loop.Reset();
        System.Environment.SetEnvironmentVariable("GAME_SIMULATOR", "1");
        System.Environment.SetEnvironmentVariable("GAME_SERVER_PORT", "1");
        Program.Start();
        System.Environment.SetEnvironmentVariable("GAME_SIMULATOR", null);
        FramesUntil(() => GameObject.Find(TOWN + "btnPVP") != null);
    }

    [Fact]
    public void HudShowsThePlayerPlacesTheCameraOnceAndFollowsTheTownNotifications()
    {
        // No ping reply moves the server's clock under the stamina's times.
        File.Delete(Path.Combine(serverData, "10006.json"));
        // The camera's stored place is preset, so the first check shows the HUD using it on entry.
        CameraControl.instance.cameraData[0].position = Vector3.one;
        TownUI hud = _EnterTown();
        Assert.Equal(new[] { "Tester", "12", "5000", "60/100" }, new[] { hud.txtName.text, hud.txtLevel.text, hud.txtCoin.text, hud.txtPs.text });
        Assert.Equal(Vector3.one, Camera.main.transform.position);
        // Keys 1 and 7 set the coins and the stamina.
        server.Push(13018, "{\"singleDate\": [{\"key\": 1, \"value\": 7777}, {\"key\": 7, \"value\": 50}]}");
        FramesUntil(() => hud.txtCoin.text == "7777");
        Assert.Equal("50/100", hud.txtPs.text);
        // The server's stamina of 715 s ago, a point up each 360 s.
        server.Push(64016, "{\"physicalStrength\": 40, \"lastUpdateTime\": " + (TimeManager.instance.GetTimeInterval(0) - 715) + "}");
        FramesUntil(() => hud.txtPs.text == "41/100");
        FramesUntil(() => hud.txtPs.text == "42/100");
        // Level 12 has the guild (11): the wider place, kept for the town.
        Vector3 guildPos = new Vector3(4, 0, -10);
        Assert.Equal(guildPos, Camera.main.transform.position);
        Assert.Equal(guildPos, CameraControl.instance.cameraData[0].position);

        // Pushing this state hides the bottom bar, the chat, the hero and the horn.
        _Send(TownNotes.PUSH_TOWNUI_STATE, TownUIBase.State.Bar_Menu_DisableTask);
        Assert.False(hud.bottom.activeSelf || hud.chat.activeSelf || hud.heroObject.activeSelf || hud.horn.activeSelf);
        _Send(TownNotes.SHOW_TOWNUI_RIGHT_BAR);
        TownRightBar bar = GameObject.Find(UI + "GUI_TopRightBar").GetComponent<TownRightBar>();
        Assert.True(bar.btnMenu.isEnabled);
        Assert.False(bar.btnTask.isEnabled);
        // Popping the same state shows them all again.
        _Send(TownNotes.POP_TOWNUI_STATE, TownUIBase.State.Bar_Menu_DisableTask);
        Assert.True(hud.bottom.activeSelf && hud.chat.activeSelf && hud.heroObject.activeSelf && hud.horn.activeSelf);
        _Send(TownNotes.HIDE_TOWNUI_RIGHT_BAR);
        Assert.False(bar.gameObject.activeSelf);
        _Send(TownNotes.HIDE_TOP_RIGHT);
        _Send(TownNotes.HIDE_TOP_CENTER);
        Assert.False(hud.goRight.activeSelf || hud.center.activeSelf);
        _Send(TownNotes.SHOW_TOP_CENTER);
        _Send(TownNotes.SHOW_TOP_RIGHT);
        Assert.True(hud.center.activeSelf);

        // The gift window's mask covers the town, so a tap on a building behind it reaches
        // nothing.
        _Click(HUD + "goRight/btnGift");
        Frames(15);
        // Its mask takes the taps of the town beneath it.
        Assert.Equal("no touch reaches it", Program.Command("click " + TOWN + "btnBattle"));
        // Downloading the gift claims its task.
        _Click(UI + "GUI_Moregift/_btnDownload");
        FramesUntil(() => Sent("21002{\"ids\":[10000]}"));
        _Click(UI + "GUI_Moregift/_btnClose");
        Assert.Null(GameObject.Find(UI + "GUI_Moregift"));
        // The Facebook bind window opens and closes on its pair of notifications.
        _Send(TownNotes.FACEBOOK_BIND);
        Assert.NotNull(GameObject.Find(UI + "GUI_BindFacebook"));
        _Send(TownNotes.HIDE_FACEBOOK_BIND);
        Assert.Null(GameObject.Find(UI + "GUI_BindFacebook"));
    }

    [Fact]
    public void EachEntryOrReturnShowsTheFirstTutorialOfThePriorityChainNotYetPassed()
    {
        // Marks these tutorials passed through GamePrefs keys of the form toturial_ plus the type
        // name.
        foreach (ToturialType passed in new[] { ToturialType.Lottery_TurnOver1, ToturialType.Lottery_TurnOver2, ToturialType.Copy_fight_entry, ToturialType.Learn_Skill_LevelUp, ToturialType.Arena_First_LevelUp, ToturialType.Set_PVP_Team })
        {
            GamePrefs.SetInt("toturial_" + passed, 1);
        }
        _EnterTown();
        // Learn_Equip waits for Hero_select_Panel; the shop's guide drags the camera to its side.
        Assert.Equal(new[] { "SHOW_TOTURIAL Open_Shop" }, _notes.FindAll(note => note.StartsWith("SHOW_TOTURIAL")));
        Assert.Equal(-8f, Camera.main.transform.position.x);
        // A return to the main scene runs the chain again, and the next tutorial not yet passed is
        // Learn_Evolve.
        EventManager.Dispatch(HollUI.BACK_MAIN_SCENE, HollUI.BACK_MAIN_SCENE);
        Assert.Equal("SHOW_TOTURIAL Learn_Evolve", _notes[_notes.Count - 1]);
    }

    [Fact]
    public void WebHudButtonsSoundRedDotsAndStateStack()
    {
        TownUI hud = _EnterTown();
        // Clears the notifications that came in during entry, so only this tap's are compared.
        _notes.Clear();
        _Click(HUD + "bottom/btnTask");
        // The task button hides the right bar, the hero panel and the backpack, then shows the
        // task panel on tab 0.
        Assert.Equal(new[] { "HIDE_TOWNUI_RIGHT_BAR", "HIDE_HERO_PANEL", "HIDE_BACKPACK", "SHOW_TASK_PANEL 0" }, _notes);
        _Click(HUD + "goRight/btnSound");
        // The sound button turns the music off and swaps to the off sprite.
        Assert.Equal("playerinfo_button_sound_off_1", hud.m_spSound.spriteName);
        Assert.False(Audio.musicActive);

        // Red dots come with the task list: a main task is finished, no activity task.
        FramesUntil(() => hud.activityShow.activeSelf && hud.goShowTask.activeSelf);
        Assert.False(hud.goShowActivity.activeSelf);

        // The horn is hidden before the first push, and the stack keeps that visibility.
        hud.horn.SetActive(false);
        hud.PushState(TownUIBase.State.Bar_Menu_DisableTask);
        hud.PushState(TownUIBase.State.Bar_DisableMenu);
        hud.horn.SetActive(true);
        hud.PopState(TownUIBase.State.Bar_DisableMenu);
        // Popping the inner state leaves the outer one in force, which also hides the horn shown
        // in between.
        Assert.False(hud.bottom.activeSelf || hud.horn.activeSelf);
        Assert.Equal(TownUIBase.State.Bar_Menu_DisableTask, hud.GetCurrentState());
        hud.PopState(TownUIBase.State.Bar_Menu_DisableTask);
        // The horn is back as it was before the first push.
        Assert.True(hud.bottom.activeSelf && hud.chat.activeSelf);
        Assert.False(hud.horn.activeSelf);
        // State changes leave the sound sprite alone.
        Assert.Equal("playerinfo_button_sound_off_1", hud.m_spSound.spriteName);
    }

    [Fact]
    public void BuildingsOpenFromTheirLevelAndHintBelowIt()
    {
        _EnterTown();
        _notes.Clear();
        _Click(TOWN + "btnEnchant");
        // The hint is built from the level at which enchanting opens.
        Assert.Equal(PlayerManager.instance.showEnchantingLevel + "级开启", _Hint());
        _Click(TOWN + "btnProphesy");
        Assert.Equal("预言55级开启", _Hint());
        _Click(TOWN + "btnBattle");
        _Click(TOWN + "btnShop");
        // Battle and shop each hide the right bar first, then post their own notification with its
        // type.
        Assert.Equal(new[] { "HIDE_TOWNUI_RIGHT_BAR", "SHOW_BATTLE_PANEL Normal", "HIDE_TOWNUI_RIGHT_BAR", "SHOW_SHOP " + ShopCommodity.ShopType.s_SHIP_SHOP }, _notes);
    }

    [Fact]
    public void MarkersCountDownAndFollowTheirManagersAndTheGuildFightPoll()
    {
        // Level 14 opens activity chapters; the prophecy opens at 55.
        _EnterTown(14);
        HollUI holl = GameObject.Find("Game/town").GetComponent<HollUI>();
        // The guild's appliers and its fight (30030: an opponent, next poll in 600 s).
        FramesUntil(() => holl.goGuildAppliersShow.activeSelf && holl.goGuildFightFlag.activeSelf);
        // The first activity chapter opens in 5 s, the second is used up; no prophecy before 55.
        Assert.False(holl.goActivityShow.activeSelf);
        FramesUntil(() => holl.goActivityShow.activeSelf);
        Assert.False(holl.goProphesyRedDot.activeSelf);
        lock (requests)
        {
            // Exactly one guild fight poll so far; the next one is 600 s away.
            Assert.Single(requests, "30030{}");
        }

        PVPManager.instance.isOperate = true;
        // A free normal lottery from now and the PVP flag each raise a marker.
        LotteryGoodsManager.Instance.freeTime[LotteryId.NORMAL] = (int)TimeManager.instance.GetTimeInterval(0);
        Assert.False(holl.btnSuperShop.goBtn.activeSelf);
        // A guild shop shown now brings up the super shop button.
        server.Push(24003, "{\"shopType\": " + (int)ShopCommodity.ShopType.TEAM_GUILD_SHOP + ", \"showTime\": " + TimeManager.instance.GetTimeInterval(0) + "}");
        FramesUntil(() => holl.btnSuperShop.goBtn.activeSelf);
        // Thirty-one frames let the markers update.
        Frames(31);
        Assert.True(holl.goPvpShow.activeSelf && holl.goRewardShow.activeSelf);
    }

    [Fact]
    public void ChatListsInOrderSendsWithCooldownAndChecksLevelGuildAndTarget()
    {
        // Without this reply the guild state comes only from what the test sets.
        File.Delete(Path.Combine(serverData, "30001.json"));
        TownUI hud = _EnterTown();
        GuildManager.instance.isHaveGuild = false;
        ChatManager.instance.newsWorld.Clear();
        // Two world messages arrive in this order.
        server.Push(23001, "{\"name\": \"A\", \"content\": \"first\", \"type\": 1}");
        server.Push(23001, "{\"name\": \"B\", \"content\": \"second\", \"type\": 1}");
        PhalanxTeam min = GameObject.Find(HUD + "chat/objMin/DraggableMin/ContainerMin").GetComponent<PhalanxTeam>();
        FramesUntil(() => min.items.Count == 2);
        // Oldest on top, each under the one before by its text's height.
        Assert.Equal("A: first", min.items[0].GetComponent<NewsItem>().content.text);
        Assert.Equal("B: second", min.items[1].GetComponent<NewsItem>().content.text);
        Assert.Equal(-30f, min.items[1].transform.localPosition.y);
        // Expanding the chat replaces the small view, and the large list holds the same two
        // messages.
        _Click(HUD + "chat/btnPlus");
        Assert.Null(GameObject.Find(HUD + "chat/objMin"));
        Assert.Equal(2, GameObject.Find(HUD + "chat/objMax/scroll/ph").GetComponent<PhalanxTeam>().items.Count);

        PlayerManager.me.playerLevel = 5;
        // At level 5 the world chat is refused with its level hint.
        Program.Command("input " + HUD + "chat/input hi");
        _Click(HUD + "chat/send");
        Assert.Equal("世界聊天11级开启", _Hint());
        PlayerManager.me.playerLevel = 12;
        _Click(HUD + "chat/send");
        // A successful send clears the input.
        Assert.Equal("", GameObject.Find(HUD + "chat/input").GetComponent<UIInput>().value);
        Program.Command("input " + HUD + "chat/input again");
        _Click(HUD + "chat/send");
        // A second send right away falls in the cooldown and is refused.
        Assert.Equal("发言太快了，请稍后", _Hint());
        FramesUntil(() => Sent("23001{\"type\":1,\"kind\":1,\"content\":\"hi\",\"targetId\":0}"));
        // After 310 frames the cooldown is over and the held text "again" is sent.
        Frames(310);
        _Click(HUD + "chat/send");
        FramesUntil(() => Sent("23001{\"type\":1,\"kind\":1,\"content\":\"again\",\"targetId\":0}"));

        _Click(HUD + "chat/guild");
        Assert.Equal("请先加入公会", _Hint());
        // Guild chat without a guild leaves the chat type on World.
        Assert.Equal((int)Enum_ChatType.World, ((ChatProxy)Facade.Instance.RetrieveProxy(ChatProxy.NAME)).chatType);
        _Click(HUD + "chat/BtnPrivate");
        // Private chat with no one chosen asks for a target.
        Assert.Equal("请选择私聊对象", GameObject.Find(HUD + "chat/objMax/objPrivateChatTargetMax/txtPrivateChatNameMax").GetComponent<UILabel>().text);

        // Dropped from the guild while in its chat: back to the world's.
        GuildManager.instance.isHaveGuild = true;
        _Click(HUD + "chat/guild");
        // A push with guild id 0 drops the player from the guild while in guild chat; the world
        // button then turns disabled, which shows world chat is selected again.
        server.Push(30001, "{\"guildId\": 0}");
        FramesUntil(() => !GameObject.Find(HUD + "chat/world").GetComponent<UIButton>().isEnabled);
    }
}

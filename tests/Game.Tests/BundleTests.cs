/*
 * Drives the download-gift panel and VersionHelper's loads against the test server's CDN, with a
 * gate that can hold the HEROCARD request so a load can be checked part way. The constructor hooks
 * the server so that any request line containing HEROCARD waits on _gate. It then enters the game,
 * waits for the town bar with touch enabled, and sets GameConfig.USE_RESOURCES to false. A test
 * shuts the gate before starting a load, checks the progress shown while the card is held, then
 * opens the gate and waits for the callbacks. Dispose opens the gate before the base teardown
 * runs.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Basic.Managers;
using Helper.Config;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

/// <summary>
/// Asset bundles from the CDN of the server stand-in; its answer for the hero card waits while the
/// gate is shut.
/// </summary>
public class BundleTests : GameFixture
{
    /// <summary>
    /// Scene path of the gift panel; its children are reached by appending their names, as in GIFT
    /// + "_btnDownload".
    /// </summary>
    private const string GIFT = "GUI_SCENE_Game/GUI_Moregift/";
    /// <summary>
    /// Created open, so Wait returns at once and no load is held unless a test calls Reset.
    /// </summary>
    private readonly ManualResetEventSlim _gate = new ManualResetEventSlim(true);

    public BundleTests()
    {
        // Runs for each request line. Only HEROCARD lines wait, so the other bundles still arrive
        // while the hero card is held.
        server.onHttpRequest = line => { if (line.Contains("HEROCARD")) { _gate.Wait(); } };
        Enter();
        // Clicks sent before touch is enabled again would not reach the buttons.
        FramesUntil(() => GameObject.Find("GUI_SCENE_Game/GUI_TownUIBar") != null && !UICamera.disableTouch);
        GameConfig.USE_RESOURCES = false;
    }

    public override void Dispose()
    {
        // Opening the gate first releases any request still waiting on it, so it is not left
        // blocked during teardown.
        _gate.Set();
        base.Dispose();
    }

    private static void _ShowGift()
    {
        Facade.Instance.SendNotification(TownNotes.SHOW_DOWN_GIFT_PANEL);
        Frames(15);
    }

    [Fact]
    public void DownloadGiftDownloadsTheLevelBundlesThenClaimsItsTask()
    {
        _ShowGift();
        Assert.False(VersionHelper.instance.IsDownloading());
        // Shut before the click, so the HEROCARD bundle is held and the bar stops short of full.
        _gate.Reset();
        Assert.Equal("clicked", Program.Command("click " + GIFT + "_btnDownload"));
        Assert.True(VersionHelper.instance.IsDownloading());
        DownGiftPanel gift = GameObject.Find(GIFT).GetComponent<DownGiftPanel>();
        // Three of the four bundles of levels 1 and 2 are in; the card waits.
        FramesUntil(() => gift.progressBar.value > 0.5f);
        // FramesUntil stops at the first frame past 0.5, and the bar then rests on the held value.
        // The range brackets 0.75.
        Assert.InRange(gift.progressBar.value, 0.7f, 0.8f);
        // The label is the value times 100 in the format "#00.0" followed by " %". For example,
        // 0.75 gives "75.0 %".
        Assert.Equal((gift.progressBar.value * 100).ToString("#00.0") + " %", gift.txtProcess.text);
        Assert.False(gift._goldBoxOpen.gameObject.activeSelf);
        // Releasing the card lets the download finish, which opens the gold box and hides the bar.
        _gate.Set();
        FramesUntil(() => gift._goldBoxOpen.gameObject.activeSelf);
        Assert.False(gift.progressBar.gameObject.activeSelf);
        Assert.True(VersionHelper.instance.IsFinishDownloadGift());
        // Once the download has finished, the claim for task 10000 is sent without a further
        // click. The task's award list then holds 500 ROLE_GOLD.
        FramesUntil(() => Sent("21002{\"ids\":[10000]}"));
        TaskProxy proxy = (TaskProxy)Facade.Instance.RetrieveProxy(TaskProxy.NAME);
        Assert.Equal(new KeyValuePair<int, int>((int)ItemType.ROLE_GOLD, 500), proxy.awardList[0]);
        Assert.True(File.Exists(Path.Combine(VersionManager.cachePath, "HEROCARD_3005")));
        Assert.Equal("clicked", Program.Command("click " + GIFT + "_btnClose"));
        Assert.Null(GameObject.Find(GIFT));

        // Finished before opening: claimed at once; once the task is claimed, an alert tells so.
        requests.Clear();
        // Reopening after the download has finished sends the claim again on its own. Because
        // requests were cleared just before, Sent sees only this new request.
        _ShowGift();
        FramesUntil(() => Sent("21002{\"ids\":[10000]}"));
        Assert.True(gift._goldBoxOpen.gameObject.activeSelf);
        Program.Command("click " + GIFT + "_btnClose");
        // Once task 10000 is marked All_FINISHED, the next opening shows the alert and sends no
        // claim.
        TaskManager.instance.updateTask.Find(it => it.id == 10000).status = (int)NetProtocol.AchievementStatus.All_FINISHED;
        requests.Clear();
        _ShowGift();
        Assert.False(Sent("21002{\"ids\":[10000]}"));
        Assert.Contains("txtContent \"礼包已经领取过了\"", Program.Command("screen"));
    }

    [Fact]
    public void AFailedGiftDownloadIsNotFinished()
    {
        // With the card gone from the server's data, its download fails while the other bundles
        // still arrive.
        File.Delete(Path.Combine(serverData, "HEROCARD_3005"));
        _ShowGift();
        Program.Command("click " + GIFT + "_btnDownload");
        DownGiftPanel gift = GameObject.Find(GIFT).GetComponent<DownGiftPanel>();
        FramesUntil(() => gift._goldBoxOpen.gameObject.activeSelf);
        // The panel still shows its gold box. The gift is not counted as finished, and
        // IsDownloading stays true.
        Assert.False(VersionHelper.instance.IsFinishDownloadGift());
        Assert.True(VersionHelper.instance.IsDownloading());
    }

    [Fact]
    public void VersionHelperLoadsFromBundlesWithTheBarAndTouchAsAskedAndCallsBackOnFailure()
    {
        // Each callback below adds one, so the totals 1, 3, 4 and 5 follow the loads in order.
        int done = 0;
        _gate.Reset();
        VersionHelper.instance.LoadHeroCard(10005, () => done++, false);
        // This load disables touch and opens GUI_LoadingAssets at once, before any frame runs.
        Assert.True(UICamera.disableTouch);
        UIProgressBar bar = GameObject.Find("GUI_SCENE_Game/GUI_LoadingAssets/progressBar").GetComponent<UIProgressBar>();
        // The animation is in, the card waits.
        FramesUntil(() => bar.value > 0.5f);
        // This label uses the format "0", so 0.75 gives "75 %", unlike the gift panel's one
        // decimal place.
        Assert.Equal((bar.value * 100).ToString("0") + " %", UIUtil.GetChildByName<UILabel>(bar.transform.parent.gameObject, "txtProcess").text);
        _gate.Set();
        FramesUntil(() => done == 1);
        Assert.False(UICamera.disableTouch);
        Assert.Null(GameObject.Find("GUI_SCENE_Game/GUI_LoadingAssets"));
        Assert.NotNull(Resourcer.Get<GameObject>("HEROCARD", "3005"));
        Assert.Equal("10005_animation", Resourcer.GetGameObject("10005_animation").name);

        // These two loads leave touch enabled and open no loading window.
        VersionHelper.instance.LoadHeroHalfPhoto("10005", () => done++);
        VersionHelper.instance.LoadFightBackground("3005", () => done++);
        Assert.False(UICamera.disableTouch);
        Assert.Null(GameObject.Find("GUI_SCENE_Game/GUI_LoadingAssets"));
        FramesUntil(() => done == 3);
        Assert.NotNull(Resourcer.Get<GameObject>("DOTABG", "3005"));
        OTManager.instance.LoadTplLanguage(Language.ZH_CN);
        FramesUntil(() => OTManager.Get("cfg_supershop_6_info") == "黑市商人每天出现一小时（资源包）");

        // Listed, but not on the CDN.
        VersionHelper.instance.LoadHeroAnimation(10006, () => done++);
        // A failed download still calls back once and takes the loading window away.
        FramesUntil(() => done == 4);
        Assert.Null(GameObject.Find("GUI_SCENE_Game/GUI_LoadingAssets"));
        // Not listed: called back once.
        VersionHelper.instance.LoadHeroHalfPhoto("none", () => done++);
        Frames(5);
        // After five frames the count is still exactly 5, so the unlisted name called back only
        // once.
        Assert.Equal(5, done);

        // A bundle whose version on the CDN changed is no longer taken from the cache.
        File.WriteAllText(Path.Combine(serverData, "version.json"), File.ReadAllText(Path.Combine(serverData, "version.json")).Replace(
            "\"DOTABG_3005\", \"version\": \"1\"", "\"DOTABG_3005\", \"version\": \"2\""));
        // Check reads version.json again. Raising DOTABG_3005 from version 1 to 2 clears its
        // cached flag, while HEROCARD_3005 stays cached. ANIMATION_10006_animation is not cached,
        // because its download failed.
        Engine.Instance.versionManager.Check();
        VersionBundle[] bundles = Engine.Instance.versionManager.shouldLoadBundles;
        Assert.False(System.Array.Find(bundles, it => it.id == "DOTABG_3005").isCached);
        Assert.True(System.Array.Find(bundles, it => it.id == "HEROCARD_3005").isCached);
        Assert.False(System.Array.Find(bundles, it => it.id == "ANIMATION_10006_animation").isCached);
    }
}

/*
 * Exercises the game's popup panels, floating notices and bar widgets in a running scene. Frames
 * advances the game, and Program.Command's click and screen commands act on the UI and read it.
 * The first test follows one pooled payment window through its pop-in, then through a second
 * window that pushes it and the town aside and brings them back, and finally to its close on a
 * mask tap and its reuse from the pool. The other tests check that a payment choice runs its
 * callback and closes, and that an alert cancels or closes on a mask tap. They also check that a
 * notice fades or is held, that a damage row eases its bar to a share, and that a bar's tint
 * follows its value.
 */
using UnityEngine;
using Xunit;

public class PanelTests : GameFixture
{
    /// <summary>
    /// Prefix of the game's UI root; a panel's name and child path are appended to it to form a
    /// click target.
    /// </summary>
    private const string UI = "GUI_SCENE_Game/";

    [Fact]
    public void WindowOpensMaskedAboveTheOthersAndClosingBringsThemBack()
    {
        // Taking the window from the pool starts its pop-in at once, so the checks below run in
        // that same frame.
        SelfPayPanel pay = Pool.GetUI<SelfPayPanel>("GUI_SelfPayPanel");
        UIPanel payPanel = pay.GetComponent<UIPanel>();
        // Touch is off and the window unseen until the pop-in is over.
        Assert.Equal("no touch reaches it", Program.Command("click " + UI + "GUI_SelfPayPanel/btnXsolla"));
        Assert.Equal(0f, payPanel.alpha);
        // Four frames in, the window is partway through scaling up.
        Frames(4);
        Assert.InRange(pay.transform.localScale.x, 0.3f, 1f);
        // The mask is scaled by the inverse of the window's scale, so it keeps its full size on
        // screen: at a window scale of 0.5 the mask's scale is 2, to three decimals.
        Assert.Equal(1 / pay.transform.localScale.x, pay.Mask.transform.localScale.x, 3);
        Frames(10);
        Assert.False(UICamera.disableTouch);
        Assert.Equal(Vector3.one, pay.transform.localScale);
        // Once the window is open, the mask is its child, so it moves with the window.
        Assert.Same(pay.transform, pay.Mask.transform.parent);
        Assert.Equal(960 + 100, pay.Mask.GetComponent<UISprite>().width);
        // The newest open window is the last entry of showingPanelsList.
        Assert.Same(pay, Panel.showingPanelsList[Panel.showingPanelsList.Count - 1]);

        GameObject go = new GameObject("win");
        // Unity runs Awake and OnEnable during AddComponent on an active object, so the object
        // stays inactive until every component and layout flag is set.
        go.SetActive(false);
        go.transform.SetParent(Scene.Instance.uiLayer2D.transform, false);
        UIPanel winPanel = go.AddComponent<UIPanel>();
        Layout_Panel layout = go.AddComponent<Layout_Panel>();
        layout.shouldHideParenetPanel = layout.shouldHideMainCity = true;
        Panel win = go.AddComponent<Panel>();
        go.SetActive(true);
        // A new popup sits EACH_POPUP_DEPTH above the window beneath it.
        Assert.Equal(payPanel.depth + Panel.EACH_POPUP_DEPTH, winPanel.depth);
        Assert.Contains(win, Panel.allPanels);
        Assert.True(tk2dButton.disableTouch);
        // The hide flags move the window beneath and the town a million units off screen instead
        // of deactivating them, show the background, and turn off tk2d button touch.
        Assert.Equal(1000000f, pay.transform.localPosition.y);
        Assert.Equal(-1000000f, GameScene.instance.townScene.transform.localPosition.y);
        Assert.True(GameScene.instance.bg.activeSelf);

        // Closing the window reverses each of these steps and leaves the pay window on top again.
        win.ToClosePanel();
        Assert.False(go.activeSelf);
        Assert.DoesNotContain(win, Panel.allPanels);
        Assert.Equal(0f, pay.transform.localPosition.y);
        Assert.Equal(0f, GameScene.instance.townScene.transform.localPosition.y);
        Assert.False(GameScene.instance.bg.activeSelf);
        Assert.Same(pay, Panel.showingPanelsList[Panel.showingPanelsList.Count - 1]);

        Frames(2);
        // A tap on the window's own mask closes it, and closed windows leave allPanels.
        Assert.Equal("clicked", Program.Command("click " + UI + "GUI_SelfPayPanel/GUI_MaskWithOutPanel"));
        Assert.False(pay.gameObject.activeSelf);
        Assert.DoesNotContain(pay, Panel.allPanels);
        Assert.False(tk2dButton.disableTouch);
        // A closed window goes back to the pool, so the next GetUI returns the same instance.
        Assert.Same(pay, Pool.GetUI<SelfPayPanel>("GUI_SelfPayPanel"));
    }

    [Fact]
    public void PaymentChoiceRunsTheChosenCallbackThenCloses()
    {
        SelfPayPanel pay = Pool.GetUI<SelfPayPanel>("GUI_SelfPayPanel");
        string chosen = null;
        // The first action is for Xsolla and the second for PayPal; each one only records which
        // button ran.
        pay.InitCallBack(() => chosen = "xsolla", () => chosen = "paypal");
        // Fifteen frames are more than the pop-in needs, and touch stays off until the pop-in
        // ends.
        Frames(15);
        Assert.Contains("\"PayPal\"", Program.Command("screen"));
        Assert.Equal("clicked", Program.Command("click " + UI + "GUI_SelfPayPanel/btnPaypal"));
        Assert.Equal("paypal", chosen);
        // The window closes after the chosen callback has run.
        Assert.False(pay.gameObject.activeSelf);
    }

    [Fact]
    public void ConfirmAlertCancelsOrClosesOnAMaskTap()
    {
        string ran = "";
        Alert alert = Pool.GetUI<Alert>("GUI_Alert");
        // The alert gets its text, an OK action and a cancel action; each action appends to ran.
        alert.SetAlertInfo("refresh?", () => ran += "ok", () => ran += "cancel");
        Frames(15);
        Program.Command("click " + UI + "GUI_Alert/btnCancel");
        Assert.Equal("cancel", ran);
        Assert.False(alert.gameObject.activeSelf);

        // The same alert comes back from the pool after closing.
        Assert.Same(alert, Pool.GetUI<Alert>("GUI_Alert"));
        Frames(15);
        Program.Command("click " + UI + "GUI_Alert/GUI_MaskWithOutPanel");
        Assert.False(alert.gameObject.activeSelf);
        // A mask tap closes the alert without running either action, so ran still holds only the
        // earlier cancel.
        Assert.Equal("cancel", ran);
    }

    [Fact]
    public void FloatingNoticeDriftsFadesAndGoesButZeroTimeStaysUntilClosed()
    {
        ShowControl.Show("level up", 1f, true, Vector3.zero);
        ShowPanel notice = GameObject.Find(UI + "GUI_SHOW").GetComponent<ShowPanel>();
        // The background is sized to the text's width plus 10.
        Assert.Equal(notice.content.width + 10, notice.bg.width);
        Frames(20);
        // After 20 frames the notice has risen to y 20 and is partly faded.
        Assert.Equal(20f, notice.transform.localPosition.y);
        Assert.InRange(notice.GetComponent<UIPanel>().alpha, 0.3f, 0.7f);
        // Shown again while fading, it starts opaque.
        ShowControl.Show("level up", 1f, true, Vector3.zero);
        Assert.Equal(1f, notice.GetComponent<UIPanel>().alpha);
        // After 35 more frames the notice has timed out and gone back to the pool.
        Frames(35);
        Assert.False(notice.gameObject.activeSelf);
        // Gone back to the pool, the notice is no longer ShowControl's.
        ShowPanel taken = Pool.GetUI<ShowPanel>("GUI_SHOW");
        // ShowControl no longer holds the taken instance, so it shows "waiting" on another one,
        // and the taken instance keeps its old text.
        ShowControl.Show("waiting", 0f, false, Vector3.zero);
        Assert.Equal("level up", taken.content.text);
        Pool.Recycle(taken.gameObject);
        // The notice is found again by path once the taken copy is recycled.
        notice = GameObject.Find(UI + "GUI_SHOW").GetComponent<ShowPanel>();
        // With a time of 0, the notice is still up and opaque after 60 frames, and only Close
        // hides it.
        Frames(60);
        Assert.Contains("\"waiting\"", Program.Command("screen"));
        Assert.Equal(1f, notice.GetComponent<UIPanel>().alpha);
        ShowControl.Close();
        Assert.False(notice.gameObject.activeSelf);
    }

    [Fact]
    public void DamageRowShowsTheNumberAndMovesItsBarToTheShareOfTheMost()
    {
        // The row is built by hand, and the layout's bar and label are set before
        // HeroStatisticsItem is added.
        GameObject row = new GameObject("row");
        Layout_HeroStatisticsItem layout = row.AddComponent<Layout_HeroStatisticsItem>();
        layout.barHurt = new GameObject("barHurt").AddComponent<UISlider>();
        layout.txtHurt = row.AddComponent<UILabel>();
        HeroStatisticsItem item = row.AddComponent<HeroStatisticsItem>();
        // The damage is 300 and the most is 400, so the bar aims for 300 / 400 = 0.75, starting
        // from 0.
        item.UpdateContent(300, 400);
        Assert.Equal("300", layout.txtHurt.text);
        Assert.Equal(0f, layout.barHurt.value);
        Frames(15);
        // Fifteen frames in, the bar is still rising and sits between 0.3 and 0.45.
        Assert.InRange(layout.barHurt.value, 0.3f, 0.45f);
        Frames(16);
        // By frame 31 the bar has reached 0.75.
        Assert.Equal(0.75f, layout.barHurt.value, 3);
        // The largest damage fills the bar and stays full.
        item.UpdateContent(400, 400);
        Frames(31);
        Assert.Equal(1f, layout.barHurt.value);
    }

    [Fact]
    public void BarTintFollowsTheValueAndKeepsTheSpriteAlpha()
    {
        GameObject bar = new GameObject("bar");
        // Adding UISliderColors also gives the object the UIProgressBar read below.
        UISliderColors tint = bar.AddComponent<UISliderColors>();
        tint.sprite = bar.AddComponent<UISprite>();
        tint.sprite.alpha = 0.5f;
        bar.GetComponent<UIProgressBar>().value = 0.75f;
        Frames(1);
        // The tint runs red at 0, yellow in the middle and green at 1, so a value of 0.75 lands
        // halfway between yellow and green.
        Color expected = Color.Lerp(Color.yellow, Color.green, 0.5f);
        // The color takes the sprite's alpha of 0.5, not the alpha of the gradient.
        expected.a = 0.5f;
        Assert.Equal(expected, tint.sprite.color);
        bar.GetComponent<UIProgressBar>().value = 0f;
        Frames(1);
        Assert.Equal(new Color(1, 0, 0, 0.5f), tint.sprite.color);
    }
}

/*
 * Restarts the game under chosen GAME_PROFILE values and checks, from the components on the
 * returned engine object and the captured console log, which SDK helper and SDKParent kind each
 * profile brings up, and how one channel's login, purchase and logout behave. _Start sets the
 * profile and redirects output before starting; Dispose puts both back before the fixture's own
 * teardown.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SDKTests : GameFixture
{
    private readonly StringWriter _log = new StringWriter();
    private readonly TextWriter _out = Console.Out;

    private GameObject _Start(string profile)
    {
        Loop.Reset();
        Environment.SetEnvironmentVariable("GAME_PROFILE", profile);
        // The same writer is kept across calls, so a later log check in one test also sees output
        // from earlier starts.
        Console.SetOut(_log);
        GameObject engine = Program.Start();
        // One frame runs before returning, so the checks see what that first frame logs.
        Loop.Frame();
        return engine;
    }

    public override void Dispose()
    {
        // Output is restored first, so teardown writes to the real console.
        Console.SetOut(_out);
        Environment.SetEnvironmentVariable("GAME_PROFILE", null);
        base.Dispose();
    }

    [Fact]
    public void TheProfilePicksTheChannelSDKAndItsServices()
    {
        Assert.NotNull(_Start(null).GetComponent<ZALMERIO_SDKHelper>());
        Assert.Contains("SDK service: Facebook help", _log.ToString());
        // The iOS helper's start reaches its native library, which this machine has not: it is
        // logged and the game goes on.
        Assert.NotNull(_Start("jaltelin_haima_ios_release").GetComponent<Jaltelin_HaiMa_IOSSDKHelper>());
        Assert.Contains("__Internal", _log.ToString());
        Assert.Equal(typeof(IOSSDKParent), _Start("pcl_facebook_ios_release").GetComponent<SDKParent>().GetType());
        Assert.Equal(typeof(AndriodSDKParent), _Start("jaltelin_vivo_android_release").GetComponent<SDKParent>().GetType());
        Assert.Equal(typeof(SDKParent), _Start("pcl_facebook_web_release").GetComponent<SDKParent>().GetType());
        // A one-SDK profile of no iOS device takes the device's rule and logs in.
        _Start("Debug_jaltelin");
        Enter();
    }

    [Fact]
    public void The4399ChannelReportsItsDeviceLogsInBuysUnpaidAndQuitsOnLogout()
    {
        Jaltelin_4399_AndroidSDKHelper sdk = _Start("jaltelin_4399_android_release").GetComponent<Jaltelin_4399_AndroidSDKHelper>();
        Assert.Contains("devicesInfo = model=stand-in", _log.ToString());
        Assert.DoesNotContain("SDK service", _log.ToString());
        // The login goes on to the game's server.
        Enter();
        int diamonds = PlayerManager.me.playerDiamond;
        sdk.Buy(new[] { "1", "10", "{\"productId\": 1}" });
        // Diamonds read before buying must stay unchanged.
        Assert.Equal(diamonds, PlayerManager.me.playerDiamond);
        Assert.False(Loop.quitRequested);
        sdk.LoginOut();
        Assert.True(Loop.quitRequested);
    }
}

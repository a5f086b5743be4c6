using System;
using UnityEngine;
using Xunit;

public class SDKTests : IDisposable
{
    private void _Start(string profile)
    {
        Loop.Reset();
        Environment.SetEnvironmentVariable("GAME_PROFILE", profile);
        Program.Start();
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("GAME_PROFILE", null);
        Loop.Reset();
    }

    [Fact]
    public void TheProfilesPlatformPicksTheChannelSDK()
    {
        _Start(null);
        Assert.NotNull(GameObject.Find("Engine").GetComponent<ZALMERIO_SDKHelper>());
        // The iOS helper's start reaches its native library, which this machine has not: it is
        // logged and the game goes on.
        _Start("jaltelin_haima_ios_release");
        Assert.NotNull(GameObject.Find("Engine").GetComponent<Jaltelin_HaiMa_IOSSDKHelper>());
        _Start("pcl_facebook_android_release");
        Assert.Equal(typeof(SDKParent), GameObject.Find("Engine").GetComponent<SDKParent>().GetType());
    }
}

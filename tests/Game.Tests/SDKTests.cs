using System;
using UnityEngine;
using Xunit;

public class SDKTests : IDisposable
{
    private GameObject _Start(string profile)
    {
        Loop.Reset();
        Environment.SetEnvironmentVariable("GAME_PROFILE", profile);
        GameObject engine = Program.Start();
        Loop.Frame();
        return engine;
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("GAME_PROFILE", null);
        Loop.Reset();
    }

    [Fact]
    public void TheProfilePicksTheChannelSDK()
    {
        Assert.NotNull(_Start(null).GetComponent<ZALMERIO_SDKHelper>());
        // The iOS helper's start reaches its native library, which this machine has not: it is
        // logged and the game goes on.
        Assert.NotNull(_Start("jaltelin_haima_ios_release").GetComponent<Jaltelin_HaiMa_IOSSDKHelper>());
        Assert.Equal(typeof(IOSSDKParent), _Start("pcl_facebook_ios_release").GetComponent<SDKParent>().GetType());
        Assert.Equal(typeof(SDKParent), _Start("pcl_facebook_web_release").GetComponent<SDKParent>().GetType());
    }
}

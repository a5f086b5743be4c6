/*
 * Runs the game online against the fixture's test server and checks the socket's upkeep. It covers
 * a periodic ping (10006) whose reply sets the server clock, a request left unanswered that closes
 * the socket, a kick-off push (10007) and a tips push (66002), and error logs sent as 66000
 * requests. The constructor enters the game before every test.
 */
using System.Collections.Generic;
using System.Threading;
using Basic.Managers;
using Global;
using UnityEngine;
using Xunit;

public class PingTests : GameFixture
{

    public PingTests()
    {
        Enter();
    }

    [Fact]
    public void AfterFiftySecondsOnlineAPingGoesOutAndItsReplySetsTheServerClock()
    {
        // Steps at most 1600 frames and stops at the first ping. Sleep(0) yields the thread, and
        // every 30th frame sleeps 1 ms, so the server's thread gets time to run.
        for (int i = 0; i < 1600 && !Sent("10006"); i++)
        {
            Loop.Frame();
            Thread.Sleep(i % 30 == 0 ? 1 : 0);
        }
        Assert.True(Sent("10006"));
        FramesUntil(() => SenderWatcher.instance.sendCount == 0);
        // The reply's time becomes the clock: measured from 1500000000, it reads between 0 and 2.
        Assert.InRange(TimeManager.instance.GetTimeInterval(1500000000), 0, 2);
    }

    [Fact]
    public void ARequestUnansweredForEightSecondsClosesTheSocket()
    {
        ManualResetEventSlim answer = new ManualResetEventSlim();
        // The server blocks on every request until answer is set, so request 13001 never gets its
        // reply.
        server.onRequest = (code, json) => answer.Wait();
        try
        {
            ProtocolManager.Send(13001);
            // The closed socket forgets its unanswered request; the engine then reconnects.
            for (int i = 0; i < 900 && SenderWatcher.instance.sendCount > 0; i++)
            {
                Loop.Frame();
            }
            Assert.Equal(0, SenderWatcher.instance.sendCount);
        }
        finally
        {
            // The server is released in finally, so its thread does not wait forever if an
            // assertion fails.
            answer.Set();
        }
    }

    [Fact]
    public void AKickOffClosesTheSocketOrShowsItsReasonAndQuitsAndTipsShow()
    {
        // This reason only drops the connection.
        server.Push(10007, "{\"reason\": 1000014}");
        FramesUntil(() => !SocketManager.instance.socket.Connected);
        // A round trip on the new connection, so the server has it before the next push.
        FramesUntil(() => SocketManager.instance.socket.Connected);
        ProtocolManager.Send(10006);
        FramesUntil(() => SenderWatcher.instance.sendCount == 0);
        server.Push(10007, "{\"reason\": 1000001}");
        FramesUntil(() => Program.Command("screen").Contains("\"账号在别处登录\""));
        Frames(15);
        // Fifteen frames let the alert finish its pop-in before the tap on OK, which requests
        // quit.
        Assert.Equal("clicked", Program.Command("click GUI_SCENE_Game/GUI_Alert_BtnOK/btnOK"));
        Assert.True(Loop.quitRequested);

        server.Push(66002, "{\"tips\": \"server restarts soon\"}");
        FramesUntil(() => Program.Command("screen").Contains("\"server restarts soon\""));
    }

    [Fact]
    public void ErrorsGoToTheServerCutAndNotAgainWhileAmongTheLastFive()
    {
        string log = new string('x', 3000);
        Log.Error(log);
        Log.Error(log);
        for (int i = 0; i < 5; i++)
        {
            Log.Error("error " + i);
        }
        // The long log is sent twice: the repeat right after the first is dropped, but after five
        // other errors it is no longer among the last five, so it is sent again.
        Log.Error(log);
        // The log is cut to 2500 characters.
        string sent = "66000{\"log\":\"" + new string('x', 2500) + "\"}";
        // requests is filled from the server's thread, so it is read under its lock.
        FramesUntil(() => { lock (requests) { return requests.FindAll(r => r == sent).Count == 2; } });
        Assert.True(Sent("66000{\"log\":\"error 4\"}"));
    }
}

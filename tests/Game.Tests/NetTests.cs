/*
 * Tests the protocol layer: dispatch of replies to listeners by code, error and empty replies,
 * reconnecting after a closed socket, commands that wait for no reply, and the table cache written
 * by EasySerializer. The constructor sets the simulator flag so that only the tests' own requests
 * reach the server, enters the game and waits until no request is pending. WriteServerData fixes
 * the time reply and an empty 16007 table. _Listen queues the removal of each protocol listener,
 * and Dispose runs these and clears the flag before the base teardown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Basic;
using Basic.Managers;
using Basic.Net.Protocol;
using Global;
using NetProtocol;
using Xunit;

public class NetTests : GameFixture
{
    /// <summary>
    /// Command for a code with no result type, so sending it leaves nothing waiting.
    /// </summary>
    private class NoReplyCmd : Command
    {
        public NoReplyCmd(int code) { _code = code; }
    }

    private readonly List<string> _got = new List<string>();
    private readonly List<Action> _removes = new List<Action>();

    public NetTests()
    {
        // As the simulator build, the town sends no requests of its own.
        GameConfig.ISSIMULATOR = true;
        Enter();
        FramesUntil(() => SenderWatcher.instance.sendCount == 0);
    }

    protected override void WriteServerData()
    {
        File.WriteAllText(Path.Combine(serverData, "10006.json"), "{\"body\": {\"unixtime\": 1500000000}}");
        File.WriteAllText(Path.Combine(serverData, "16007.json"), "{}");
    }

    public override void Dispose()
    {
        _removes.ForEach(remove => remove());
        GameConfig.ISSIMULATOR = false;
        base.Dispose();
    }

    /// <summary>
    /// Records the time from the reply. It is a named method so that a new delegate of it can later
    /// remove the listener.
    /// </summary>
    private void _OnPing(int errCode, PingResult ping)
    {
        _got.Add("ping " + ping.unixtime);
    }

    private void _Listen<T>(int code, PtAction<T> handler)
    {
        ProtocolManager.AddListener(code, handler);
        _removes.Add(() => ProtocolManager.RemoveListener(code, handler));
    }

    /// <summary>
    /// Waits for at least count entries, then fails if more arrived.
    /// </summary>
    private void _FramesUntil(int count)
    {
        FramesUntil(() => _got.Count >= count);
        Assert.Equal(count, _got.Count);
    }

    [Fact]
    public void RepliesReachEveryListenerOfTheirCodeOnTheMainThreadUntilRemoved()
    {
        _Listen<PingResult>(10006, _OnPing);
        _Listen<PingResult>(10006, (err, ping) => _got.Add("other " + ping.unixtime + " " + Thread.CurrentThread.ManagedThreadId));
        // The send counts as one pending request until its reply is handled.
        ProtocolManager.instance.SendMessage(10006, null);
        Assert.Equal(1, SenderWatcher.instance.sendCount);
        _FramesUntil(2);
        // Both listeners ran, in the order they were added, on the thread that runs the frames;
        // the pending count is back to zero.
        Assert.Equal(new[] { "ping 1500000000", "other 1500000000 " + Thread.CurrentThread.ManagedThreadId }, _got);
        Assert.Equal(0, SenderWatcher.instance.sendCount);

        // A new delegate of the same method removes the listener.
        ProtocolManager.RemoveListener(10006, new PtAction<PingResult>(_OnPing));
        ProtocolManager.Send(10006);
        _FramesUntil(3);
        Assert.StartsWith("other", _got[2]);
    }

    [Fact]
    public void ErrorsComeWithNullDataAndSuccessfulArraysAreNeverNull()
    {
        // 16014 comes back with error 1 and null rows, the empty 16007 table as an empty array,
        // and a pushed 10007 with error 0 and its data.
        _Listen<SkillTplDown[]>(16014, (err, rows) => _got.Add(err + " " + (rows == null)));
        _Listen<SkillTplDown[]>(16007, (err, rows) => _got.Add(err + " " + rows.Length));
        _Listen<LogOutData>(10007, (err, down) => _got.Add(err + " " + down.reason));
        ProtocolManager.Send(16014);
        _FramesUntil(1);
        ProtocolManager.Send(16007);
        _FramesUntil(2);
        server.Push(10007, "{\"reason\": 1000014}");
        _FramesUntil(3);
        Assert.Equal(new[] { "1 True", "0 0", "0 1000014" }, _got);
    }

    [Fact]
    public void AClosedSocketReconnectsAndForgetsItsUnansweredRequests()
    {
        ProtocolManager.Send(10006);
        Assert.Equal(1, SenderWatcher.instance.sendCount);
        // Closing the socket drops the pending request from the count.
        SocketManager.instance.Close();
        Assert.Equal(0, SenderWatcher.instance.sendCount);
        // The engine tries again once RECONNECT_INTERVAL has passed since its last try.
        FramesUntil(() => SocketManager.instance.socket.Connected);
        Assert.True(SocketManager.instance.socket.Connected);

        // A command without result type waits for no answer.
        List<string> requests = new List<string>();
        // A fresh list replaces the fixture's recorder, so only requests from here on are
        // compared.
        server.onRequest = (code, json) => { lock (requests) { requests.Add(code + json); } };
        ProtocolManager.instance.AddCommand(new NoReplyCmd(66000));
        ProtocolManager.Send(66000, new ShowServerTipsDown { tips = "x" });
        // Nothing is counted as waiting for 66000.
        Assert.Equal(0, SenderWatcher.instance.sendCount);
        _Listen<PingResult>(10006, _OnPing);
        ProtocolManager.Send(10006);
        _FramesUntil(1);
        // Each request is recorded as its code followed by its JSON body; 10006 has no body, and
        // the order matches the order of sending.
        Assert.Equal(new[] { "66000{\"tips\":\"x\"}", "10006" }, requests);
    }

    [Fact]
    public void CachedTablesComeBackWithWhetherTheirVersionMatches()
    {
        bool isMatch;
        // With no cache file yet, the read gives null.
        Assert.Null(EasySerializer.DeserializeObjectFromFile<GoodsEntity>("goods_copy", "3", out isMatch));
        GoodsSpec material = new GoodsSpec { goodsId = 8, num = 2 };
        EasySerializer.SerializeObjectToFile(new[] { new GoodsEntity { id = 7, forgingMaterials = new[] { material } } }, "goods_copy", "3");
        Assert.Equal(8, EasySerializer.DeserializeObjectFromFile<GoodsEntity>("goods_copy", "3", out isMatch)[0].forgingMaterials[0].goodsId);
        Assert.True(isMatch);
        // Reading with version 4 still returns the stored rows but reports the mismatch with
        // version 3; this overload is given the cache folder explicitly.
        Assert.Equal(7, EasySerializer.DeserializeObjectFromFile<GoodsEntity>(GameConfig.CACHE_ASSETS_PATH, "goods_copy", "4", out isMatch)[0].id);
        Assert.False(isMatch);
    }
}

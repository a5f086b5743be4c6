using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the player does, in an empty scene with its own data folder,
/// against a server stand-in answering from a copy of the shipped data folder (serverData, where a
/// test may add or change replies).
/// </summary>
public abstract class GameFixture : IDisposable
{
    protected readonly GameServer server;
    protected readonly string serverData;
    protected readonly GameObject engine;
    /// <summary>The server's requests, as code and message.</summary>
    protected readonly List<string> requests = new List<string>();

    protected GameFixture()
    {
        Loop.Reset();
        // The windows of the last test went with its scene.
        Panel.allPanels.Clear();
        tk2dButton.disableTouch = false;
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Application.persistentDataPath = Path.Combine(dir, "data");
        serverData = Path.Combine(dir, "server");
        Directory.CreateDirectory(serverData);
        foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "ServerData")))
        {
            File.Copy(file, Path.Combine(serverData, Path.GetFileName(file)));
        }
        WriteServerData();
        server = new GameServer(serverData);
        server.onRequest = (code, json) => { lock (requests) { requests.Add(code + json); } };
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server.port.ToString());
        Environment.SetEnvironmentVariable("GAME_HTTP_URL", "http://127.0.0.1:" + server.httpPort + "/");
        engine = Program.Start();
    }

    /// <summary>Where a test class changes the server's replies before the game starts.</summary>
    protected virtual void WriteServerData()
    {
    }

    protected bool Sent(string request)
    {
        lock (requests)
        {
            return requests.Contains(request);
        }
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Loop.Frame();
        }
    }

    /// <summary>Runs frames, giving the server time to answer, until done.</summary>
    protected static void FramesUntil(Func<bool> done)
    {
        // At least 300 frames, and on a busy machine as many more as 10 s of waiting take.
        DateTime until = DateTime.Now.AddSeconds(10);
        for (int i = 0; (i < 300 || DateTime.Now < until) && !done(); i++)
        {
            Thread.Sleep(5);
            Loop.Frame();
        }
        Assert.True(done());
    }

    /// <summary>Runs the start until the player's data has arrived and no request waits.</summary>
    protected static void Enter()
    {
        FramesUntil(() => PlayerManager.me != null && PlayerManager.me.playerName != null && Global.SenderWatcher.instance.sendCount == 0);
    }

    public virtual void Dispose()
    {
        Loop.Reset();
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
        server.Dispose();
    }
}

using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the player does, in an empty scene with its own data folder.
/// </summary>
public abstract class GameFixture : IDisposable
{
    protected readonly GameObject engine;

    protected GameFixture()
    {
        Loop.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        engine = Program.Start();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Loop.Frame();
        }
    }

    public virtual void Dispose()
    {
        Loop.Reset();
    }
}

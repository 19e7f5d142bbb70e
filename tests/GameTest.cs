/*
 * Starts the game as the example does (its scene builders and host), on a PlayerPrefs file of the
 * test's own; tests run one at a time since the engine is one process-wide player loop.
 */
using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected Host host;
    readonly string prefs = Path.GetTempFileName();

    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.path = prefs;
        PlayerPrefs.Reload();
    }

    /// <summary>Starts (or restarts) the game on this test's PlayerPrefs and lets 1 s pass.</summary>
    protected Host Start(AdsPlatform platform = AdsPlatform.None, string channel = "oppo")
    {
        Engine.Reset();
        PlayerPrefs.Reload();
        host = new Host(platform, channel);
        host.Wait(1);
        return host;
    }

    public virtual void Dispose()
    {
        Engine.Reset();
        File.Delete(prefs);
    }
}

/*
 * Starts the game as the example does (its scene builders and host), on a PlayerPrefs file of the
 * test's own; tests run one at a time since the engine is one process-wide player loop.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected Host host;
    readonly string prefs = Path.GetTempFileName();

    protected GameTest()
    {
        PlayerPrefs.path = prefs;
        Restart();
    }

    /// <summary>Starts (or restarts) the game on this test's PlayerPrefs, until MainView shows.</summary>
    protected Host Start(AdsPlatform platform = AdsPlatform.None, string channel = "oppo")
    {
        Restart();
        host = new Host(platform, channel);
        host.Wait(1);
        // Android and StarkAd show MainView 2 s after the start.
        for (int i = 0; i < 120 && !Active("Canvas/MainView"); i++)
            host.Frame();
        host.Wait(0.5f);
        return host;
    }

    /// <summary>The object at that host path exists and is active in the hierarchy.</summary>
    protected bool Active(string path)
    {
        GameObject go = host.Find(path);
        return go != null && go.activeInHierarchy;
    }

    /// <summary>As a new process would: no objects, fresh Singleton instances, prefs read again.</summary>
    public static void Restart()
    {
        Engine.Reset();
        foreach (Type type in typeof(DataMgr).Assembly.GetTypes())
            if (type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(Singleton<>))
                type.BaseType.GetField("_ins", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        PlayerPrefs.Reload();
    }

    public virtual void Dispose()
    {
        Engine.Reset();
        File.Delete(prefs);
        File.Delete(Path.ChangeExtension(prefs, ".keychain"));
    }
}

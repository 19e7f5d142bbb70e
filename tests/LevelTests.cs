using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every level, started as GameView's replay does, played with the host commands that decide it
/// (levels/*.txt: "mode level outcome | command; command"), ends in the expected view.
/// </summary>
public class LevelTests : GameTest
{
    public static IEnumerable<object[]> Cases()
    {
        foreach (string file in Directory.GetFiles(Path.Combine(System.AppContext.BaseDirectory, "levels"), "*.txt").OrderBy(f => f))
            foreach (string line in File.ReadLines(file).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")))
            {
                string[] head = line.Split('|')[0].Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
                yield return new object[] { int.Parse(head[0]), int.Parse(head[1]), head[2], line.Split('|')[1].Trim() };
            }
    }

    /// <summary>Leaves the menu by Mode_1, then loads the level the way GameView's replay does.</summary>
    public static void Enter(Host host, int mode, int level)
    {
        host.Tap("Mode_1");
        MonoSingleton<GameMgr>.Ins.m_GameType = (E_GameType)mode;
        MonoSingleton<GameMgr>.Ins.m_Level = level;
        Singleton<SceneMgr>.Ins.LoadScene(SceneName.GameScene, () => Singleton<UIMgr>.Ins.PushStack(E_UIName.GameView));
        host.Wait(1);
    }

    /// <summary>win, fail, or none when neither end view opened within 8 s.</summary>
    public static string Outcome(Host host)
    {
        for (int i = 0; i < 8 * 60; i++)
        {
            if (host.Find("Canvas/GameWinView") is GameObject win && win.activeInHierarchy) return "win";
            if (host.Find("Canvas/GameFailView") is GameObject fail && fail.activeInHierarchy) return "fail";
            host.Frame();
        }
        return "none";
    }

    [Theory]
    [MemberData(nameof(Cases))]
    public void LevelEndsByItsRule(int mode, int level, string outcome, string commands)
    {
        Start();
        Enter(host, mode, level);
        foreach (string command in commands.Split(';').Where(c => c.Trim().Length > 0))
            host.Command(command);
        Assert.Equal(outcome, Outcome(host));
    }

    [Fact]
    public void Level14LostDuringTheBoysSlideStaysLost()
    {
        Start();
        Enter(host, 1, 14);
        host.Command("line -1,2 1,1");
        host.Contact("PlayerBoy", "Trans");
        host.Contact("Line", "Player");
        host.Wait(3);
        Assert.True(Active("Canvas/GameFailView"));
        Assert.False(Active("Canvas/GameWinView"));
    }
}

using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Play in a level: drawing, the power check, the win and fail views, GameView's buttons and screenshots, and the LinesDrawer rules they rest on.</summary>
public class PlayTests : GameTest
{
    LineRenderer Line { get { return host.Find("LinesDrawer/Line").GetComponent<LineRenderer>(); } }
    int Lines { get { return host.Find("GameRoot/Lv_1(Clone)/LinesDrawer").transform.childCount - 2; } }

    Host Level(int level, AdsPlatform platform = AdsPlatform.None)
    {
        Start(platform);
        LevelTests.Enter(host, 1, level);
        return host;
    }

    [Fact]
    public void DrawingOneLineKeepsPointsByDistanceAndAngleFillsDrawProgAndRunsOnDrawEnd()
    {
        Level(8);
        host.Command("line -2,0 -1,1 -1.05,1.05 0,2 1,2");
        Assert.Equal(3, Line.positionCount);
        Assert.True(new Vector3(0, 2, 0) == Line.GetPosition(1));
        float length = Mathf.Sqrt(8) + 1;
        Assert.Equal(length / 15, host.Find("GameView/DrawProg").GetComponent<Image>().fillAmount, 3);
        Assert.NotNull(host.Find("LinesDrawer/Line").GetComponent<EdgeCollider2D>());
        Assert.Equal(RigidbodyType2D.Dynamic, host.Find("LinesDrawer/Line").GetComponent<Rigidbody2D>().bodyType);
        Assert.Equal(RigidbodyType2D.Dynamic, host.Find("Duck1").GetComponent<Rigidbody2D>().bodyType);

        host.Command("line 2,-2 -2,-2");
        Assert.Equal(1, host.Find("GameRoot/Lv_8(Clone)/LinesDrawer").transform.childCount - 2);
        Assert.Equal(18, Singleton<DataMgr>.Ins.power);
    }

    [Fact]
    public void ATapIsDroppedAndTheNextTouchDrawsAgain()
    {
        Level(1);
        host.Command("line 0,0");
        Assert.Equal(0, Lines);
        Assert.Equal(18, Singleton<DataMgr>.Ins.power);
        host.Command("line 0,0 1,1");
        Assert.Equal(1, Lines);
        Assert.Equal(16, Singleton<DataMgr>.Ins.power);
    }

    [Fact]
    public void ALineStopsAtItsMaxLength()
    {
        Level(1);
        host.Command("line -3,-3 3,-2 -3,-1 3,0 -3,1 3,2");
        Assert.Equal(4, Line.positionCount);
        Assert.True(host.Find("LinesDrawer").GetComponent<LinesDrawer>().isDrawCmp);
        Assert.Equal(1, host.Find("GameView/DrawProg").GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void ALineNeverCrossesCantDrawOverAndHitDrawShowsInstead()
    {
        Level(1);
        Vector2 a = Host.ScreenOf(-2, -3.5f), b = Host.ScreenOf(-2, -5.5f), c = Host.ScreenOf(-1, -3.5f);
        Input.SetTouch(TouchPhase.Began, a);
        host.Frame();
        Input.SetTouch(TouchPhase.Moved, b);
        host.Frame();
        Assert.True(Active("LinesDrawer/HitDraw"));
        Assert.Equal(1, Line.positionCount);
        Input.SetTouch(TouchPhase.Moved, c);
        host.Frame();
        Assert.False(Active("LinesDrawer/HitDraw"));
        Assert.Equal(2, Line.positionCount);
    }

    [Fact]
    public void WithoutPowerDrawingOpensPowerInfiniteViewAndThreeRewardsGiveUnlimitedPower()
    {
        PlayerPrefs.SetInt("PowerKey", 1);
        PlayerPrefs.SetInt("PowerInfiniteViewVideoCountKey", 1);
        Level(1);
        host.Command("line 0,0 1,1");
        Assert.Equal(0, Lines);
        Assert.True(Active("Canvas/PowerInfiniteView"));
        Assert.Contains("Text \"1/3\"", host.Screen());
        host.Command("tap PowerInfiniteView/Content/BtnGet");
        Assert.Contains("Text \"2/3\"", host.Screen());
        host.Command("tap PowerInfiniteView/Content/BtnGet");
        Assert.Contains("\"无限体力24小时\"", host.Screen());
        Assert.Contains("value \"∞\"", host.Screen());
        Assert.False(Active("Canvas/PowerInfiniteView"));
        host.Command("line 0,0 1,1");
        Assert.Equal(1, Lines);
        Assert.Equal(1, Singleton<DataMgr>.Ins.power);
    }

    [Fact]
    public void PowerInfiniteViewCloseOpensPowerViewAndOnIosPowerViewOpensAtOnce()
    {
        PlayerPrefs.SetInt("PowerKey", 0);
        Level(1);
        host.Command("line 0,0 1,1");
        host.Command("tap PowerInfiniteView/Content/BtnClose");
        Assert.False(Active("Canvas/PowerInfiniteView"));
        Assert.True(Active("Canvas/PowerView"));

        Level(1, AdsPlatform.IOS);
        host.Command("line 0,0 1,1");
        Assert.True(Active("Canvas/PowerView"));
        Assert.False(Active("Canvas/PowerInfiniteView"));
    }

    [Fact]
    public void AWinPassesTheNewestLevelMarksItAndShowsTheScreenshot()
    {
        Handheld.vibrations = 0;
        Level(1, AdsPlatform.Android);
        host.Command("line -1,2 1,2");
        host.Command("contact Cake Player");
        Assert.True(Active("GameView/CheckMark"));
        Assert.Equal(2, Singleton<DataMgr>.Ins.GetLevelPass(E_GameType.Mode_1));
        Assert.Equal(1, Handheld.vibrations);
        host.Wait(1);
        Assert.True(Active("Canvas/GameWinView"));
        Assert.True(Debug.lines.Any(l => l.Contains("showNativeInterstitialAd")));
        Image shot = host.Find("GameWinView/Content/ScreenShots/value").GetComponent<Image>();
        Assert.Equal(new Rect(0, 0, 1080, 1520).width, shot.sprite.rect.width);
        Assert.True(shot.color.a < 1);
        host.Wait(1);
        Assert.Equal(1, shot.color.a);
        Assert.Empty(MonoSingleton<GameMgr>.Ins.m_GameEndCapterScreenShots);
        Assert.Equal("VicPop", MonoSingleton<SoundMgr>.Ins.transform.GetChild(MonoSingleton<SoundMgr>.Ins.transform.childCount - 1).GetComponent<AudioSource>().clip.name);

        host.Command("tap GameWinView/Content/BtnNext");
        host.Wait(1);
        Assert.Equal(2, MonoSingleton<GameMgr>.Ins.m_Level);
        Assert.True(Active("GameRoot/Lv_2(Clone)"));
        host.Command("line -1,1 1,1");
        host.Command("contact Light Player");
        host.Wait(1);
        host.Command("tap GameWinView/BtnHome");
        Assert.True(Active("Canvas/MainView"));
    }

    [Fact]
    public void TheLastLevelHasNoNext()
    {
        Level(60);
        host.Command("line -1,2 1,2");
        host.Command("contact Line Monster");
        host.Wait(1);
        host.Command("tap GameWinView/Content/BtnNext");
        Assert.Contains("\"已经是最后一关了\"", host.Screen());
        Assert.Equal(60, MonoSingleton<GameMgr>.Ins.m_Level);
    }

    [Fact]
    public void AFailShowsItsScreenshotAndReplaysOrGoesHome()
    {
        Level(1);
        host.Command("line -1,2 1,2");
        host.Command("contact Line Player");
        host.Wait(1);
        Assert.True(Active("Canvas/GameFailView"));
        Assert.True(Active("GameRoot/Lv_1(Clone)/PlayerDie(Clone)"));
        Assert.NotNull(host.Find("GameFailView/Content/ScreenShots/value").GetComponent<Image>().sprite);
        Assert.Equal(1, Singleton<DataMgr>.Ins.GetLevelPass(E_GameType.Mode_1));

        host.Command("tap GameFailView/Content/BtnReplay");
        host.Wait(1);
        Assert.True(Active("GameRoot/Lv_1(Clone)/Player"));
        Assert.False(Active("Canvas/GameFailView"));
        host.Command("line -1,2 1,2");
        host.Command("contact Line Player");
        host.Wait(1);
        host.Command("tap GameFailView/BtnHome");
        Assert.True(Active("Canvas/MainView"));
    }

    [Fact]
    public void GameViewButtonsGoHomeBackReplayTipAndSkip()
    {
        Level(1);
        host.Command("line 0,0 1,1");
        Assert.Equal(18, Singleton<DataMgr>.Ins.power);
        host.Command("tap GameView/BtnReplay");
        Assert.Equal(20, Singleton<DataMgr>.Ins.power);
        Assert.Equal(0, Lines);

        host.Command("tap GameView/BtnTip");
        Assert.Equal("tip_1", host.Find("TipView/Content/TipImg").GetComponent<Image>().overrideSprite.name);
        host.Command("tap TipView/Content/BtnClose");
        host.Command("tap GameView/BtnSkip");
        host.Wait(1);
        Assert.Equal(2, MonoSingleton<GameMgr>.Ins.m_Level);
        Assert.Equal(2, Singleton<DataMgr>.Ins.GetLevelPass(E_GameType.Mode_1));

        host.Command("tap GameView/BtnBack");
        Assert.True(Active("Canvas/LevelView"));
        LevelTests.Enter(host, 1, 17);
        Assert.True(Active("GameRoot/Lv_60(Clone)"));
        host.Command("tap GameView/BtnTip");
        Assert.Equal("tip_60", host.Find("TipView/Content/TipImg").GetComponent<Image>().overrideSprite.name);
        host.Command("tap GameView/BtnHome");
        Assert.True(Active("Canvas/MainView"));
    }
}

using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The start, the menu screens, settings, power, level select, toasts, sound, config and stored data, and the rules they rest on.</summary>
public class MenuTests : GameTest
{
    static AudioSource Music { get { return MonoSingleton<SoundMgr>.Ins.GetComponent<AudioSource>(); } }
    static AudioSource LastEffect
    {
        get { Transform t = MonoSingleton<SoundMgr>.Ins.transform; return t.GetChild(t.childCount - 1).GetComponent<AudioSource>(); }
    }

    [Fact]
    public void StartShowsMainViewWithFullPowerAndPlaysTheMusic()
    {
        Start();
        Assert.True(Active("Canvas/MainView"));
        Assert.Contains("TopPowerView <power_bk>\n      value \"20\"", host.Screen());
        Assert.True(Music.isPlaying);
        Assert.Equal("BGM", Music.clip.name);
        Assert.True(Music.loop);
        Assert.Equal(0.5f, Music.volume);
        Assert.Equal(120, Application.targetFrameRate);
    }

    [Fact]
    public void ReloadingInitSceneKeepsOneOfEachManager()
    {
        Start(AdsPlatform.Android);
        for (int i = 0; i < 2; i++)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("InitScene");
            host.Frame();
        }
        Assert.Single(Object.FindObjectsOfType<Config>());
        Assert.Single(Object.FindObjectsOfType<AdsMgr>());
    }

    [Fact]
    public void Mode1OpensLevelViewAndTheOtherModesStayClosed()
    {
        Start();
        host.Command("tap Mode_3");
        Assert.Contains("Text \"暂未开放\"", host.Screen());
        Assert.True(Active("Canvas/MainView"));
        host.Command("tap Mode_1");
        Assert.True(Active("Canvas/LevelView"));
        Assert.False(Active("Canvas/MainView"));
    }

    [Fact]
    public void SettingsToggleSoundAndVibrationAndBothSurviveARestart()
    {
        Start();
        host.Command("tap SettingBtn");
        host.Command("tap Sound/toggleBK");
        host.Command("tap Vibrate/toggleBK");
        Assert.False(Active("Sound/toggleBK/on"));
        Assert.True(Active("Sound/toggleBK/off"));
        Assert.True(Active("Vibrate/toggleBK/offlight"));
        Assert.True(Music.mute);
        host.Command("tap SettingView/Content/BtnClose");
        Assert.False(Active("Canvas/SettingView"));

        Start();
        Assert.False(Singleton<DataMgr>.Ins.sound);
        Assert.False(Singleton<DataMgr>.Ins.vibrate);
        Assert.True(Music.mute);
        host.Command("tap SettingBtn");
        Assert.True(Active("Sound/toggleBK/off"));
        Assert.True(Active("Vibrate/toggleBK/off"));
    }

    [Fact]
    public void PowerViewGivesTwentyForARewardAndClosesOnGiveUp()
    {
        PlayerPrefs.SetInt("PowerKey", 4);
        Start();
        host.Command("tap TopPowerView/button");
        Assert.Contains("Power <icon_power>\n        Text \"+20\"", host.Screen());
        host.Command("tap PowerView/Content/BtnGet");
        Assert.Equal(24, Singleton<DataMgr>.Ins.power);
        Assert.Contains("\"体力 +20\"", host.Screen());
        Assert.False(Active("Canvas/PowerView"));
        Assert.Contains("value \"24\"", host.Screen());

        host.Command("tap TopPowerView/button");
        host.Command("tap PowerView/Content/BtnGive");
        Assert.False(Active("Canvas/PowerView"));
        host.Command("tap TopPowerView/button");
        host.Command("tap PowerView/Content/BtnClose");
        Assert.False(Active("Canvas/PowerView"));
    }

    [Fact]
    public void PowerButtonOnlyToastsWhilePowerIsUnlimited()
    {
        Start();
        MonoSingleton<PowerCtr>.Ins.SetInfinite();
        host.Command("tap TopPowerView/button");
        Assert.Contains("\"当前无限体力\"", host.Screen());
        Assert.Contains("value \"∞\"", host.Screen());
        Assert.False(Active("Canvas/PowerView"));
    }

    [Fact]
    public void LevelViewShowsPassedCurrentAndLockedLevels()
    {
        Singleton<DataMgr>.Ins.SetLevelPass(E_GameType.Mode_1, 3);
        Start();
        host.Command("tap Mode_1");
        Transform content = host.Find("ScrollView/Viewport/Content").transform;
        Assert.Equal(60, content.childCount);
        GameObject[] items = Enumerable.Range(0, 4).Select(i => content.GetChild(i).gameObject).ToArray();
        Assert.Equal("level_passed", items[1].GetComponent<UnityEngine.UI.Image>().overrideSprite.name);
        Assert.True(items[1].transform.Find("Mark").gameObject.activeSelf);
        Assert.Equal("level_current", items[2].GetComponent<UnityEngine.UI.Image>().overrideSprite.name);
        Assert.False(items[2].transform.Find("Lock").gameObject.activeSelf);
        Assert.Equal("level_locked", items[3].GetComponent<UnityEngine.UI.Image>().overrideSprite.name);
        Assert.True(items[3].transform.Find("Lock").gameObject.activeSelf);

        host.Command("tap LevelItem(Clone)#4");
        Assert.Contains("\"通关上一个关卡解锁\"", host.Screen());
        host.Command("tap LevelView/BtnClose");
        Assert.True(Active("Canvas/MainView"));
        Assert.False(Active("Canvas/LevelView"));
    }

    [Fact]
    public void AnOpenLevelLoadsThroughLoadSceneIntoGameView()
    {
        Start();
        host.Command("tap Mode_1");
        host.Tap("LevelItem(Clone)#1");
        host.Frame();
        Assert.Equal("LoadScene", UnityEngine.SceneManagement.SceneManager.activeScene);
        Assert.Contains("ProgText \"0.00%\"", host.Screen());
        host.Wait(3);
        Assert.Equal("GameScene", UnityEngine.SceneManagement.SceneManager.activeScene);
        Assert.True(Active("Canvas/GameView"));
        Assert.Equal("game_num_1", host.Find("GameView/Level/0").GetComponent<UnityEngine.UI.Image>().overrideSprite.name);
        Assert.True(Active("GameRoot/Lv_1(Clone)"));
    }

    [Fact]
    public void ToastsShowTheirTextAndHideAfterTheirDelay()
    {
        Start();
        Singleton<UIMgr>.Ins.ShowToast("a", 400, 0.5f, true);
        Singleton<UIMgr>.Ins.ShowToast("b");
        host.Frame();
        Assert.True(Active("ToastItem(Clone)#1/Block"));
        Assert.False(Active("ToastItem(Clone)#2/Block"));
        Assert.Equal(400, host.Find("ToastItem(Clone)#1/Text").transform.localPosition.y, 3);
        host.Wait(0.6f);
        Assert.False(Active("ToastItem(Clone)#1"));
        Assert.True(Active("ToastItem(Clone)#2"));
        Singleton<UIMgr>.Ins.ShowToast("c");
        Assert.Equal(2, host.Find("Canvas/ToastView").transform.childCount);
        Assert.Equal("c", host.Find("ToastItem(Clone)#2/Text").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void EffectsPlayFromThePoolAndStop()
    {
        Start();
        MonoSingleton<SoundMgr>.Ins.PlayEffect(E_EffectClip.Draw, true);
        AudioSource draw = LastEffect;
        Assert.True(draw.isPlaying);
        MonoSingleton<SoundMgr>.Ins.StopEffect(E_EffectClip.Draw);
        Assert.False(draw.gameObject.activeSelf);
        MonoSingleton<SoundMgr>.Ins.PlayEffect(E_EffectClip.Vic);
        Assert.Same(draw, LastEffect);
        Assert.Equal("Vic", draw.clip.name);

        Singleton<DataMgr>.Ins.sound = false;
        int count = MonoSingleton<SoundMgr>.Ins.transform.childCount;
        MonoSingleton<SoundMgr>.Ins.PlayEffect(E_EffectClip.Lose);
        Assert.Equal(count, MonoSingleton<SoundMgr>.Ins.transform.childCount);
    }

    [Fact]
    public void ConfigShowsTheAttentionTextOfItsType()
    {
        Scenes.attention = AttentionType.LormeRo;
        try
        {
            Restart();
            host = new Host();
            Assert.True(Active("Canvas/TextLormero"));
            Assert.False(Active("Canvas/TextJALVARA"));
        }
        finally { Scenes.attention = AttentionType.NONE; }
    }

    [Fact]
    public void DataMgrDefaultsClampsAndDemoMode()
    {
        Start();
        DataMgr data = Singleton<DataMgr>.Ins;
        Assert.True(data.sound && data.vibrate);
        Assert.Equal(20, data.power);
        Assert.Equal(1, data.GetLevelPass(E_GameType.Mode_1));
        data.SetLevelPass(E_GameType.Mode_2, -3);
        Assert.Equal(1, data.GetLevelPass(E_GameType.Mode_2));
        data.AddLevelPass(E_GameType.Mode_1);
        PlayerPrefs.Reload();
        Assert.Equal(2, data.GetLevelPass(E_GameType.Mode_1));
        MonoSingleton<Config>.Ins.isDemo = true;
        Assert.Equal(60, data.GetLevelPass(E_GameType.Mode_1));
        Assert.Equal(28, data.GetLevelPass(E_GameType.Mode_3));
    }

    [Fact]
    public void UIStackResumesTheScreenBelowAndRebuildsPanelsOfAnUnloadedScene()
    {
        Start();
        BaseUI main = Singleton<UIMgr>.Ins.GetPanel(E_UIName.MainView);
        host.Command("tap SettingBtn");
        Singleton<UIMgr>.Ins.PopStack();
        host.Wait(0.5f);
        Assert.False(Active("Canvas/SettingView"));
        Assert.True(Active("Canvas/MainView"));

        LevelTests.Enter(host, 1, 1);
        host.Command("tap GameView/BtnHome");
        BaseUI rebuilt = Singleton<UIMgr>.Ins.GetPanel(E_UIName.MainView);
        Assert.NotSame(main, rebuilt);
        Assert.True(main == null);
        Assert.True(rebuilt.gameObject.activeInHierarchy);
    }
}

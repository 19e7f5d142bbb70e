using System;
using System.Linq;
using StubServers;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

/// <summary>The ads platforms and the real-name check against the server stand-in on a loopback port, and the branches they rest on.</summary>
public class PlatformTests : GameTest
{
    static readonly StubServer server = StubServer.Start(0);
    readonly int logStart = Debug.lines.Count;

    public PlatformTests()
    {
        UnityWebRequest.webBase = server.BaseUrl;
        AndroidJavaObject.rewardFails = false;
    }

    bool Logged(string text) { return Debug.lines.Skip(logStart).Any(l => l.Contains(text)); }
    int Count(string text) { return Debug.lines.Skip(logStart).Count(l => l.Contains(text)); }

    /// <summary>Runs frames until the condition holds (web answers come from another thread).</summary>
    void Until(Func<bool> done)
    {
        for (int i = 0; i < 1000 && !done(); i++) { host.Frame(); System.Threading.Thread.Sleep(10); }
        Assert.True(done());
    }

    [Theory]
    [InlineData(AdsPlatform.None)]
    [InlineData(AdsPlatform.Android)]
    [InlineData(AdsPlatform.IOS)]
    [InlineData(AdsPlatform.StarkAd)]
    public void ControllersFollowThePlatformAndRewardsReachIt(AdsPlatform platform)
    {
        Start(platform);
        AdsMgr ads = MonoSingleton<AdsMgr>.Ins;
        Assert.Equal(platform == AdsPlatform.None || platform == AdsPlatform.Android, ads.m_AdsAndroid.gameObject.activeSelf);
        Assert.Equal(platform == AdsPlatform.None || platform == AdsPlatform.IOS, ads.m_AdsIOS.gameObject.activeSelf);
        Assert.Equal(platform == AdsPlatform.None || platform == AdsPlatform.StarkAd, ads.m_AdsStarkAd.gameObject.activeSelf);
        bool rewarded = false;
        ads.ShowReward(() => rewarded = true);
        Assert.True(rewarded);
        Assert.Equal(platform == AdsPlatform.Android, Logged("showRewardVideo(101)"));
        Assert.Equal(platform == AdsPlatform.IOS, Logged("IOSNative.ShowReward"));
        Assert.Equal(platform == AdsPlatform.StarkAd, Logged("StarkAD.ShowRewardVideo"));
    }

    [Theory]
    [InlineData("oppo", "initNativeInterstitialAd(OPPO_AD_ID_2,15177,1,-1)")]
    [InlineData("vivo", "initInterstitialAd(VIVO_INTERSTITIAL_AD_ID,15180,1,-1)")]
    [InlineData("ByteDance", "initFullVideo(mixFullVideo,15163,1001,-1)")]
    [InlineData("MI", "initRewardVideo(MI_REWARD_AD_ID,15346,101,300)")]
    public void AndroidChannelsInitTheirSdk(string channel, string init)
    {
        Start(AdsPlatform.Android, channel);
        Assert.True(Logged("getChannel"));
        Assert.True(Logged(init));
        Assert.Equal(channel == "MI", Logged("showNativeBanner(1)"));
    }

    [Fact]
    public void AndroidMiBannerRefreshesEvery30Seconds()
    {
        Start(AdsPlatform.Android, "MI");
        Assert.Equal(0, Count("showBanner("));
        host.Wait(31);
        Assert.Equal(1, Count("showBanner(1)"));
        host.Wait(30);
        Assert.Equal(1, Count("showBanner(2)"));
    }

    [Fact]
    public void AndroidRewardArrivesByOnAdCompleteAndAFailureToasts()
    {
        PlayerPrefs.SetInt("PowerKey", 0);
        Start(AdsPlatform.Android);
        host.Command("tap TopPowerView/button");
        host.Command("tap PowerView/Content/BtnGet");
        Assert.True(Logged("WDunity_onAdComplete"));
        Assert.Equal(20, Singleton<DataMgr>.Ins.power);

        AndroidJavaObject.rewardFails = true;
        host.Command("tap TopPowerView/button");
        host.Command("tap PowerView/Content/BtnGet");
        Assert.Contains("\"暂无资源,请稍后重试\"", host.Screen());
        Assert.Equal(20, Singleton<DataMgr>.Ins.power);
    }

    [Fact]
    public void AndroidEscapeQuits()
    {
        Start(AdsPlatform.Android);
        host.Command("escape");
        Assert.True(host.quit);
    }

    [Theory]
    [InlineData("oppo", "OPPOMini OPPOQuit PrivacyHaiNan")]
    [InlineData("vivo", "VIVOCustom PrivacyHaiNan")]
    [InlineData("huawei", "PrivacyHaiNan2")]
    [InlineData("ByteDance", "PrivacyTCHD AgeTips")]
    [InlineData("MI", "PrivacyTCHD")]
    public void AdsChanelViewShowsTheObjectsOfTheChannel(string channel, string shown)
    {
        Start(AdsPlatform.Android, channel);
        Transform view = host.Find("Canvas/AdsChanelView").transform;
        string active = string.Join(" ", Enumerable.Range(0, view.childCount).Select(view.GetChild).Where(t => t.gameObject.activeSelf).Select(t => t.name));
        Assert.Equal(shown, active);
    }

    [Fact]
    public void OppoButtonsJumpAndQuit()
    {
        Start(AdsPlatform.Android, "oppo");
        host.Command("tap AdsChanelView/OPPOMini");
        Assert.True(Logged("jump(3)"));
        host.Command("tap AdsChanelView/OPPOQuit");
        Assert.True(host.quit);
    }

    [Fact]
    public void IosSplashLeadsToMainViewAndTheServerConfigIsLoaded()
    {
        Start(AdsPlatform.IOS);
        Assert.True(Logged("IOSNative.ShowSplash"));
        Assert.True(Active("Canvas/MainView"));
        Assert.True(Logged("IOSNative.ShowBanner"));
        AdsIOS ios = MonoSingleton<AdsMgr>.Ins.m_AdsIOS;
        Until(() => ios.GetAdsConfig().All(i => i._openID == 0 || i._openIDData != null) && ios.GetComponent<ServerOA>().isAuthentication && Logged("ReportNewUser:"));
        Assert.Equal(2004, ios.GetAdsConfig()[4]._openIDData._id);
        Assert.True(Logged("IOSNative.TDSetProfile " + System.IO.File.ReadAllText(System.IO.Path.ChangeExtension(PlayerPrefs.path, ".keychain"))));

        host.Wait(30);
        Assert.Equal(2, Count("IOSNative.ShowBanner"));
        bool rewarded = false;
        MonoSingleton<AdsMgr>.Ins.ShowReward(() => rewarded = true);
        Assert.True(rewarded);
    }

    [Fact]
    public void ServerOaPreShowAndIsFreeFollowTheLoadedConfig()
    {
        Start(AdsPlatform.IOS);
        AdsIOS ios = MonoSingleton<AdsMgr>.Ins.m_AdsIOS;
        ServerOA oa = ios.GetComponent<ServerOA>();
        Until(() => ios.GetAdsConfig()[1]._openIDData != null);
        Assert.True(oa.PreShow(9999) && oa.IsFree(9999));
        Assert.True(oa.PreShow(0));
        Assert.True(oa.PreShow(2001));
        Assert.False(oa.IsFree(2001));
        ios.GetAdsConfig()[1]._openIDData._is_free = 1;
        ios.GetAdsConfig()[1]._openIDData._is_hide = 1;
        Assert.False(oa.PreShow(2001));
        Assert.True(oa.IsFree(2001));
        ios.GetAdsConfig()[2]._openIDData._show_rate = "-1";
        Assert.False(oa.PreShow(2002));
    }

    [Fact]
    public void ServerAnswersWithoutCode200OrWithAnErrorChangeNothing()
    {
        Start(AdsPlatform.IOS);
        AdsIOS ios = MonoSingleton<AdsMgr>.Ins.m_AdsIOS;
        ServerOA oa = ios.GetComponent<ServerOA>();
        Until(() => ios.GetAdsConfig()[1]._openIDData != null);
        ios.GetAdsConfig()[1]._openIDData = null;
        oa.SendMessage("OnLoadedOpenIDData", "{\"code\":400,\"data\":{\"id\":2001}}");
        oa.SendMessage("OnLoadedOpenIDData", "{\"error\":\"bad id\"}");
        Assert.Null(ios.GetAdsConfig()[1]._openIDData);
        Assert.True(Logged("error: bad id"));

        StarkAdMgr stark = MonoSingleton<AdsMgr>.Ins.m_AdsStarkAd;
        stark.SendMessage("LoadIntertitiatalOpenIdResultCallBack", "{\"code\":500,\"data\":{\"switch\":1,\"show_limit\":1}}");
        Assert.False(stark.isInterstitiatalOpen);
    }

    [Fact]
    public void StarkAdLoadsTheSwitchRecordsALevelSharesAndReports()
    {
        Start(AdsPlatform.StarkAd);
        StarkAdMgr stark = MonoSingleton<AdsMgr>.Ins.m_AdsStarkAd;
        Until(() => stark.isInterstitiatalOpen);
        Assert.True(Logged("StarkGSA.ReportEvent Into_Home"));

        host.Command("tap Mode_1");
        host.Command("tap LevelItem(Clone)#1");
        host.Wait(3);
        Assert.True(Logged("StarkGSA.ReportEvent Load_Start"));
        Assert.True(Logged("StarkGSA.ReportEvent Load_End"));
        Assert.True(Logged("StarkGSA.ReportEvent Level_Enter {mode=1, level=1}"));
        Assert.True(Logged("StarkInterstitiai.StartRecord"));
        Assert.False(stark.isRecordReady);

        host.Command("line -1,2 1,2");
        host.Command("contact Cake Player");
        host.Wait(1);
        Assert.True(Logged("StarkGSA.ReportEvent Level_End {mode=1, level=1, state=Vic}"));
        Assert.True(stark.isRecordReady);
        Assert.True(Active("GameWinView/BtnShare"));
        host.Command("tap GameWinView/BtnShare");
        Assert.True(Logged("StarkInterstitiai.ShareRecord"));
        bool rewarded = false;
        MonoSingleton<AdsMgr>.Ins.ShowReward(() => rewarded = true);
        Assert.True(rewarded);
    }

    [Fact]
    public void RealNameCheckAgainstTheAuthServer()
    {
        Start();
        Assert.True(Active("Canvas/Authentication"));
        host.Command("type InputName Zhang");
        Assert.Contains("\"请输入正确的姓名\"", host.Screen());
        Assert.Contains("InputName [input \"\"]", host.Screen());
        host.Command("tap BtnSend");
        Assert.Contains("\"认证失败,信息有误\"", host.Screen());

        host.Command("type InputName 张三");
        host.Command("type InputIdCard 110101201506114565");
        host.Command("tap BtnSend");
        Until(() => host.Screen().Contains("\"实名认证失败,未成年\""));

        host.Command("type InputIdCard 110101199003071233");
        host.Command("tap BtnSend");
        Until(() => !Active("Canvas/Authentication"));
        Assert.Contains("\"实名认证成功 继续游戏\"", host.Screen());

        Start();
        Assert.False(Active("Canvas/Authentication"));
    }

    [Fact]
    public void RealNameCancelQuits()
    {
        Start();
        host.Command("tap Authentication/BtnCancel");
        Assert.True(host.quit);
    }
}

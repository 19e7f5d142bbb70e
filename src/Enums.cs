/// <summary>
/// Declares the enums the game shares: ad platforms and the ad requests for each platform,
/// AttentionType values, background music and effect clip indices, event types passed to
/// EventMgr.ExecuteEvent, game modes, UI view identifiers and scene names. Every member has an
/// explicit integer value, so any code that stores or compares these as numbers depends on those
/// exact values. The NONE, None and Null members hold zero, which is also the default value of each
/// of these enum fields.
/// </summary>
public enum AdsPlatform
{
    None = 0,
    IOS = 1,
    Android = 2,
    StarkAd = 3,
}

public enum AdsType_Android
{
    Null = 0,
    ShowBanner = 1,
    CloseBanner = 2,
    ShowNativeBanner = 3,
    CloseNativeBanner = 4,
    ShowInterstitialAd = 5,
    ShowReward = 6,
    ShowFullScreenVideo = 7,
    ShowNativeInterstitialAd = 8,
    ShowSplashAd = 9,
    ShowMultipleNativeInterstitialAd = 10,
}

public enum AdsType_IOS
{
    NONE = 0,
    Splash = 1,
    Banner = 2,
    Interstitial = 3,
    FullScreenVideo = 4,
    RewardVideo = 5,
}

public enum AttentionType
{
    NONE = 0,
    TCHD = 1,
    MiGu = 2,
    JALVARA = 3,
    LormeRo = 4,
}

public enum E_BGMClip
{
    BGM = 0,
}

public enum E_EffectClip
{
    Click = 0,
    Button = 1,
    Draw = 2,
    Vic = 3,
    VicPop = 4,
    Lose = 5,
    LosePop = 6,
}

public enum E_EventType
{
    NONE = 0,
    ON_SOUND_CHANGE = 1,
    ON_VIRARE_CHANGE = 2,
    ON_POWER_CHANGE = 3,
    ON_LINE_CHANGE = 4,
    ON_TIME_CHANGE = 5,
    ON_VIC = 6,
    ON_FAIL = 7,
}

public enum E_GameType
{
    NONE = 0,
    Mode_1 = 1,
    Mode_2 = 2,
    Mode_3 = 3,
    Mode_4 = 4,
}

public enum E_UIName
{
    NONE = 0,
    MainView = 1,
    LevelView = 2,
    SettingView = 3,
    PowerView = 4,
    PowerInfiniteView = 5,
    GameView = 6,
    GameWinView = 7,
    GameFailView = 8,
    TipView = 9,
    /// <summary>
    /// ToastView and the two views after it jump to 999 and above, so they do not follow TipView in
    /// numeric order.
    /// </summary>
    ToastView = 999,
    AgeAppropriateTipsView = 1000,
    PrivacyAgreementView = 1001,
}

public enum SceneName
{
    NONE = 0,
    InitScene = 1,
    LoadScene = 2,
    MainScene = 3,
    GameScene = 4,
}

/*
 * Runs the in-level HUD. It reads the current level and mode from GameMgr, draws the level number,
 * progress and countdown images, and turns EventMgr events into UI changes. OnEnable subscribes
 * five event handlers and starts screen recording, and OnDisable removes the same handlers and
 * stops recording, so the two must stay paired. Victory and failure both report to the ad SDK and
 * capture a screenshot. After a short coroutine delay they push the result popup and show an
 * interstitial. The buttons load a scene and push the next view in the load callback, and some of
 * them do this only after an ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class GameView : BaseUIModule {
    private Transform level;
    private Button btnHome;
    private Button btnBack;
    private Button btnReplay; //重溯
    private Button btnTip;
    private Button btnSkip;

    /// <summary>
    /// Filled image whose fillAmount shows the drawing progress in the range 0 to 1.
    /// </summary>
    private Image drawProg;
    /// <summary>
    /// Stays hidden until the first ON_TIME_CHANGE event, then shows one of five countdown sprites.
    /// </summary>
    private Image drawTimeCount;
    private Image checkMark; //勾

    /// <summary>
    /// Init must run before Refresh, because Refresh reads the level Transform that Init looks up.
    /// </summary>
    private void Start() {
        Init();
        Refresh();
        //显示原生插屏
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.ShowNativeInterstitialAd, 1001);
    }

    #region Override
    private void OnEnable() {
        Singleton<EventMgr>.Ins.AddEvent(E_EventType.ON_VIC, OnVic);
        Singleton<EventMgr>.Ins.AddEvent(E_EventType.ON_FAIL, OnFail);
        Singleton<EventMgr>.Ins.AddEvent(E_EventType.ON_LINE_CHANGE, OnRefreshLineProg);
        Singleton<EventMgr>.Ins.AddEvent(E_EventType.ON_TIME_CHANGE, OnRefreshTimeCount);
        Singleton<EventMgr>.Ins.AddEvent(E_EventType.ON_POWER_CHANGE, OnRefreshPowerValue);
        MonoSingleton<AdsMgr>.Ins.m_AdsStarkAd.StartRecord(); //开始录屏
        MonoSingleton<AdsMgr>.Ins.m_AdsStarkAd.ReportEventLevelEnter((int)MonoSingleton<GameMgr>.Ins.m_GameType, MonoSingleton<GameMgr>.Ins.m_Level);

        // Called with no arguments so the power value shows as soon as the view is enabled, before
        // any change event arrives.
        OnRefreshPowerValue();
    }

    private void OnDisable() {
        Singleton<EventMgr>.Ins.RemoveEvent(E_EventType.ON_VIC, OnVic);
        Singleton<EventMgr>.Ins.RemoveEvent(E_EventType.ON_FAIL, OnFail);
        Singleton<EventMgr>.Ins.RemoveEvent(E_EventType.ON_LINE_CHANGE, OnRefreshLineProg);
        Singleton<EventMgr>.Ins.RemoveEvent(E_EventType.ON_TIME_CHANGE, OnRefreshTimeCount);
        Singleton<EventMgr>.Ins.RemoveEvent(E_EventType.ON_POWER_CHANGE, OnRefreshPowerValue);

        MonoSingleton<AdsMgr>.Ins.m_AdsStarkAd.StopRecord();
    }

    #endregion

    private void Init() {
        btnHome = transform.Find("BtnHome").GetButton();
        btnBack = transform.Find("BtnBack").GetButton();
        btnReplay = transform.Find("BtnReplay").GetButton();
        btnTip = transform.Find("BtnTip").GetButton();
        btnSkip = transform.Find("BtnSkip").GetButton();

        level = transform.Find("Level");

        drawProg = transform.Find("DrawProg").GetComponent<Image>();
        drawTimeCount = transform.Find("DrawTimeCount").GetComponent<Image>();
        checkMark = transform.Find("CheckMark").GetComponent<Image>();

        btnHome.AddListener(OnClickHome);
        btnBack.AddListener(OnClickBack);
        btnReplay.AddListener(OnClickReplay);
        btnTip.AddListener(OnClickTip);
        btnSkip.AddListener(OnClickSkip);
    }

    /// <summary>
    /// 刷新关卡序号
    /// </summary>
    private void Refresh() {
        Image unit = level.Find("0").GetComponent<Image>();
        Image dozens = level.Find("1").GetComponent<Image>();

        int mLevel = MonoSingleton<GameMgr>.Ins.m_Level;
        // Child "0" is the left digit and child "1" the right one, and one-digit levels show only
        // child "0". Level 27 gives dozen 2 and singleUnit 7, so "0" shows 2 and "1" shows 7.
        // Level 5 shows only "0" with 5. From level 100 the dozen value exceeds 9, and
        // GetNumberSprite returns null for it.
        int singleUnit = mLevel % 10;
        int dozen = mLevel / 10;
        if (dozen == 0) {
            unit.overrideSprite = GetNumberSprite(singleUnit);
            unit.gameObject.SetActive(true);
            dozens.gameObject.SetActive(false);
        } else {
            unit.overrideSprite = GetNumberSprite(dozen);
            dozens.overrideSprite = GetNumberSprite(singleUnit);
            unit.gameObject.SetActive(true);
            dozens.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 刷新进度
    /// </summary>
    /// <param name="arg">p[0]:进度</param>
    private void OnRefreshLineProg(params object[] arg) {
        if (arg.Length == 0) {
            return;
        }
        // arg[0] must be a boxed float, because unboxing any other numeric type throws
        // InvalidCastException. The clamp keeps fillAmount in the 0 to 1 range that Image uses.
        float prog = (float)arg[0];
        drawProg.fillAmount = Mathf.Clamp(prog, 0f, 1f);
    }
    /// <summary>
    /// 刷新倒计时
    /// </summary>
    /// <param name="arg">p[0]:计时</param>
    private void OnRefreshTimeCount(params object[] arg) {
        if (arg.Length == 0) {
            return;
        }
        // Must be a boxed int. The first event reveals the image. Clamping to 0 to 4 keeps the
        // index inside what GetTimeCount accepts, so 7 shows sprite 4 and -1 shows sprite 0.
        int time = (int)arg[0];
        if (!drawTimeCount.gameObject.activeInHierarchy) {
            drawTimeCount.gameObject.SetActive(true);
        }
        time = Mathf.Clamp(time, 0, 4);
        drawTimeCount.overrideSprite = GetTimeCount(time);
    }


    #region OnClick
    /// <summary>
    /// 点击返回
    /// </summary>
    private void OnClickBack() {
        Singleton<SceneMgr>.Ins.LoadScene(SceneName.GameScene, () => {
            Singleton<UIMgr>.Ins.PushStack(E_UIName.LevelView);
        });
        //显示原生插屏
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.ShowNativeInterstitialAd, 1001);
    }

    /// <summary>
    /// 点击重溯
    /// </summary>
    private void OnClickReplay() {
        // When the LinesDrawer reports that drawing has started, power rises by 2 and
        // ON_POWER_CHANGE fires before the scene reloads. That event reaches OnRefreshPowerValue
        // here and in every other subscriber.
        if (FindObjectOfType<LinesDrawer>().isStartDraw) {
            Singleton<DataMgr>.Ins.power += 2;
            Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_POWER_CHANGE);
        }

        MonoSingleton<AdsMgr>.Ins.m_AdsStarkAd.ShowInterstitiatal();
        // Reloading the same scene with m_Level unchanged restarts the current level, and the load
        // callback pushes a new GameView.
        Singleton<SceneMgr>.Ins.LoadScene(SceneName.GameScene, () => {
            Singleton<UIMgr>.Ins.PushStack(E_UIName.GameView);
        });
        //显示原生插屏
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.ShowNativeInterstitialAd, 1001);
    }

    /// <summary>
    /// 点击提示
    /// </summary>
    private void OnClickTip() {
        //显示激励视频
        MonoSingleton<AdsMgr>.Ins.ShowReward(() => {
            // TipView is pushed only when AdsMgr invokes this callback.
            OnClickTipCallBack();
        });
    }

    void OnClickTipCallBack() {
        Singleton<UIMgr>.Ins.PushStack(E_UIName.TipView);
    }

    /// <summary>
    /// 点击跳过
    /// </summary>
    private void OnClickSkip() {
        //显示激励视频
        MonoSingleton<AdsMgr>.Ins.ShowReward(() => {
            OnClickSkipCallBack();
        });
    }

    private void OnClickSkipCallBack() {
        //广告回调
        int levelPass = Singleton<DataMgr>.Ins.GetLevelPass(MonoSingleton<GameMgr>.Ins.m_GameType);
        // GetLevelPass is treated as the highest unlocked level, so progress advances only when
        // the skipped level is that one. Skipping a level that is already cleared leaves the pass
        // count unchanged.
        if (MonoSingleton<GameMgr>.Ins.m_Level == levelPass) {
            Singleton<DataMgr>.Ins.AddLevelPass(MonoSingleton<GameMgr>.Ins.m_GameType);
        }
        // maxLevelCount is indexed by game type minus one. At the mode's last level the progress
        // above is still recorded, but the view stays and only a toast is shown.
        if (MonoSingleton<GameMgr>.Ins.m_Level >= Singleton<GlobalParams>.Ins.maxLevelCount[(int)MonoSingleton<GameMgr>.Ins.m_GameType - 1]) {
            Singleton<UIMgr>.Ins.ShowToast("已经是最后一关了");
            return;
        }
        // m_Level is raised before the load so that the new scene and GameView read the next
        // level.
        MonoSingleton<GameMgr>.Ins.m_Level++;
        Singleton<SceneMgr>.Ins.LoadScene(SceneName.GameScene, () => {
            Singleton<UIMgr>.Ins.PushStack(E_UIName.GameView);
        });
    }

    private void OnClickHome() {
        Singleton<SceneMgr>.Ins.LoadScene(SceneName.MainScene, () => {
            Singleton<UIMgr>.Ins.PushStack(E_UIName.MainView);
        });
        //显示原生插屏
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.ShowNativeInterstitialAd, 1001);
    }
    #endregion

    /// <summary>
    /// 获取关卡序号图片资源
    /// </summary>
    /// <param name="number"></param>
    /// <returns></returns>
    private Sprite GetNumberSprite(int number) {
        // Only 0 to 9 map to sprites. Any other value yields null, and then the Image falls back
        // to its own sprite.
        if (number > 9 || number < 0) {
            return null;
        }
        return MonoSingleton<Config>.Ins.spriteConf.gameNumber[number];
    }
    /// <summary>
    /// 获取倒计时图片资源
    /// </summary>
    /// <param name="number"></param>
    /// <returns></returns>
    private Sprite GetTimeCount(int number) {
        // Accepts 0 to 4, which matches the clamp in OnRefreshTimeCount.
        if (number > 4 || number < 0) {
            return null;
        }
        return MonoSingleton<Config>.Ins.spriteConf.timeCountNumber[number];
    }

    #region EventFunc
    public void OnVic(params object[] arg) {
        int levelPass = Singleton<DataMgr>.Ins.GetLevelPass(MonoSingleton<GameMgr>.Ins.m_GameType);
        // Uses the same progress rule as the skip action. With a pass value of 3, winning level 3
        // advances it and winning level 2 does not.
        if (MonoSingleton<GameMgr>.Ins.m_Level == levelPass) {
            Singleton<DataMgr>.Ins.AddLevelPass(MonoSingleton<GameMgr>.Ins.m_GameType);
        }

        MonoSingleton<AdsMgr>.Ins.m_AdsStarkAd.ReportEventLevelEnd((int)MonoSingleton<GameMgr>.Ins.m_GameType, MonoSingleton<GameMgr>.Ins.m_Level, true);

        MonoSingleton<SoundMgr>.Ins.PlayEffect(E_EffectClip.Vic);
        checkMark.gameObject.SetActive(true);
        Singleton<Helpers>.Ins.Vibrate();
        //截图
        Singleton<Helpers>.Ins.CaptureCamera(Camera.main, new Rect(0f, 200f, Screen.width, Screen.height - 400));
        // The popup waits in DelayToDo, so the check mark, vibration and victory sound come first.
        StartCoroutine(DelayToDo(() => {
            MonoSingleton<SoundMgr>.Ins.PlayEffect(E_EffectClip.VicPop);
            Singleton<UIMgr>.Ins.PushStack(E_UIName.GameWinView);
        }));
    }

    public void OnFail(params object[] arg) {
        MonoSingleton<AdsMgr>.Ins.m_AdsStarkAd.ReportEventLevelEnd((int)MonoSingleton<GameMgr>.Ins.m_GameType, MonoSingleton<GameMgr>.Ins.m_Level, false);
        MonoSingleton<SoundMgr>.Ins.PlayEffect(E_EffectClip.Lose);
        Singleton<Helpers>.Ins.Vibrate();
        //截图
        Singleton<Helpers>.Ins.CaptureCamera(Camera.main, new Rect(0f, 200f, Screen.width, Screen.height - 400));
        StartCoroutine(DelayToDo(() => {
            MonoSingleton<SoundMgr>.Ins.PlayEffect(E_EffectClip.LosePop);
            Singleton<UIMgr>.Ins.PushStack(E_UIName.GameFailView);
        }));
    }

    IEnumerator DelayToDo(UnityAction cb) {
        // WaitForSeconds counts scaled time, so while Time.timeScale is 0, as PauseView sets it,
        // the delay does not elapse. After the callback, recording stops and an SDK interstitial
        // follows the popup.
        yield return new WaitForSeconds(0.6f);
        cb?.Invoke();
        MonoSingleton<AdsMgr>.Ins.m_AdsStarkAd.StopRecord(); //结束录屏
        MonoSingleton<AdsMgr>.Ins.m_AdsStarkAd.ShowInterstitiatal();
    }
    #endregion

    public override void OnEnter() {
        base.OnEnter();
        // Base handling runs first, and then GameMgr.CreatGame is called each time the view is
        // entered.
        MonoSingleton<GameMgr>.Ins.CreatGame();
    }


    private void OnRefreshPowerValue(params object[] args) {
        // The text is looked up on every call, so this works from OnEnable before Init has run.
        // Infinite power shows the ∞ sign instead of the stored count.
        var valueTxt = transform.Find("TopPowerView/value").GetText();
        if (MonoSingleton<PowerCtr>.Ins.isInfiniteCount) {
            valueTxt.text = "∞";
        } else {
            valueTxt.text = Singleton<DataMgr>.Ins.power.ToString();
        }
    }
}

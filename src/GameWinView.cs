/*
 * Shows the victory popup. On entry it requests a native interstitial and a native banner, and on
 * exit it closes the banner with the same id. Start wires the buttons and fills the screenshot
 * slot by popping the newest sprite from GameMgr's screenshot stack, then fades it in. Every frame
 * the share button follows the recorder's ready flag. Next advances m_Level unless the mode's last
 * level is reached, and level progress itself is not changed here.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class GameWinView : BaseUIPopup {
    private Button btnHome;
    private Button btnNext;
    private Transform screenShots;

    public Button shareBtn;

    private void Start() {
        Init();
    }

    #region Override
    public override void OnEnter() {
        base.OnEnter();

        //显示原生插屏
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.ShowNativeInterstitialAd, 1001);
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.ShowNativeBanner, 10001);
    }
    public override void OnExit() {
        base.OnExit();
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.CloseNativeBanner, 10001);
    }
    #endregion

    private void Update() {
        shareBtn.gameObject.SetActive(MonoSingleton<AdsMgr>.Ins.m_AdsStarkAd.isRecordReady);
    }

    private void Init() {
        btnHome = transform.Find("BtnHome").GetButton();
        btnNext = content.Find("BtnNext").GetButton();

        btnHome.AddListener(OnClickHome);
        btnNext.AddListener(OnClickNext);
        shareBtn.AddListener(MonoSingleton<AdsMgr>.Ins.m_AdsStarkAd.ShareRecord);

        screenShots = content.Find("ScreenShots/value");

        // With an empty stack the slot keeps its prefab state, and a popped null sprite hides the
        // slot. Popping removes the sprite from the stack.
        if (MonoSingleton<GameMgr>.Ins.m_GameEndCapterScreenShots.Count > 0) {
            var sprite = MonoSingleton<GameMgr>.Ins.m_GameEndCapterScreenShots.Pop();
            if (sprite) {
                screenShots.gameObject.AddMissingComponent<Image>().sprite = sprite;
                screenShots.GetComponent<Image>().preserveAspect = true;
                // Alpha is set to 0 first, so DOFade animates from transparent to opaque over one
                // second.
                var oldColor = screenShots.GetComponent<Image>().color;
                screenShots.GetComponent<Image>().color = new Color(oldColor.r, oldColor.g, oldColor.b, 0);
                screenShots.GetComponent<Image>().DOFade(1, 1);
            } else {
                screenShots.gameObject.SetActive(false);
            }
        }
    }

    #region OnClick
    private void OnClickHome() {
        CloseView();
        Singleton<SceneMgr>.Ins.LoadScene(SceneName.MainScene, () => {
            Singleton<UIMgr>.Ins.PushStack(E_UIName.MainView);
        });
    }

    /// <summary>
    /// 下一关
    /// </summary>
    private void OnClickNext() {
        // Uses the same bound as GameView's skip action: at the last level a toast appears and the
        // popup stays open.
        if (MonoSingleton<GameMgr>.Ins.m_Level >= Singleton<GlobalParams>.Ins.maxLevelCount[(int)MonoSingleton<GameMgr>.Ins.m_GameType - 1]) {
            Singleton<UIMgr>.Ins.ShowToast("已经是最后一关了");
            return;
        }
        MonoSingleton<GameMgr>.Ins.m_Level++;
        // CloseView runs before the load, and the load callback then pushes a new GameView that
        // reads the raised m_Level.
        CloseView();
        Singleton<SceneMgr>.Ins.LoadScene(SceneName.GameScene, () => {
            Singleton<UIMgr>.Ins.PushStack(E_UIName.GameView);
        });
    }
    #endregion
}

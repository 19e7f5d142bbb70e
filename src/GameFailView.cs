/*
 * A fail popup that requests ads on entry and closes the banner on exit. It shows the newest
 * end-of-game screenshot with a fade-in. It is left by loading either the main scene or the game
 * scene again, and the matching screen is pushed once loading completes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameFailView : BaseUIPopup
{
    Button btnHome;
    Button btnReplay;
    Transform screenShots;
    private void Start()
    {
        Init();
    }
    public override void OnEnter()
    {
        base.OnEnter();
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.ShowNativeInterstitialAd,1001);
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.ShowNativeBanner,10001);
    }
    public override void OnExit()
    {
        base.OnExit();
        // Closes the banner requested in OnEnter under the same id.
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.CloseNativeBanner,10001);
    }
    void Init()
    {
        btnHome = base.transform.Find("BtnHome").GetButton();
        btnReplay = content.Find("BtnReplay").GetButton();
        btnHome.AddListener(OnClickHome);
        btnReplay.AddListener(OnClickReplay);
        screenShots = content.Find("ScreenShots/value");
        // Init runs once per instance, from Start, so only the first screenshot it finds is shown;
        // an empty stack leaves the holder as it is.
        if (MonoSingleton<GameMgr>.Ins.m_GameEndCapterScreenShots.Count > 0)
        {
            Sprite screenShot = MonoSingleton<GameMgr>.Ins.m_GameEndCapterScreenShots.Pop();
            if (screenShot)
            {
                screenShots.gameObject.AddMissingComponent<Image>().sprite = screenShot;
                screenShots.GetComponent<Image>().preserveAspect = true;
                Color curColor = screenShots.GetComponent<Image>().color;
                // Alpha starts at 0 and DOTween fades it to 1 over one second.
                screenShots.GetComponent<Image>().color = new Color(curColor.r, curColor.g, curColor.b, 0f);
                screenShots.GetComponent<Image>().DOFade(1f, 1f);
            }
            else
            {
                screenShots.gameObject.SetActive(false);
            }
        }
    }
    void OnClickHome()
    {
        CloseView();

        Singleton<SceneMgr>.Ins.LoadScene(SceneName.MainScene, delegate
        {
            Singleton<UIMgr>.Ins.PushStack(E_UIName.MainView);
        });
    }
    void OnClickReplay()
    {
        CloseView();

        // GameMgr's mode and level are not changed here, so the reloaded game scene reads the same
        // values.
        Singleton<SceneMgr>.Ins.LoadScene(SceneName.GameScene, () =>
        {
            Singleton<UIMgr>.Ins.PushStack(E_UIName.GameView);
        });
    }
}

/*
 * Runs the pause popup, which freezes game time while shown. Init registers an enter callback that
 * sets Time.timeScale to 0, and every button handler sets it back to 1 before acting. Home closes
 * the popup and loads the main scene, replay reloads the game scene, and resume only closes the
 * popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseView : BaseUIPopup {
    [SerializeField]
    private Sprite[] modeSprite;

    Button btnHomeT;
    Button btnHome;
    Button btnReplay;
    Button btnClose;
    Transform modeView;

    protected void Start() {
        Init();
    }
    void Init() {
        // Two home buttons, one on the root and one inside content, share the same handler.
        btnHomeT = transform.Find("BtnHome").GetButton();
        btnHome = content.Find("BtnHome").GetButton();
        btnReplay = content.Find("BtnReplay").GetButton();
        btnClose = content.Find("BtnClose").GetButton();
        modeView = content.Find("ModeView");

        btnHomeT.AddListener(OnClickHome);
        btnHome.AddListener(OnClickHome);
        btnClose.AddListener(OnClickResume);
        btnReplay.AddListener(OnClickReplay);
        onEnterCallBack = () => {
            Time.timeScale = 0;
        };
        // The mode sprite is indexed by game type minus one and read once, when the popup starts.
        modeView.GetComponent<Image>().overrideSprite = modeSprite[(int)MonoSingleton<GameMgr>.Ins.m_GameType - 1];
    }

    #region OnClick
    void OnClickHome() {
        // Time.timeScale carries across scene loads, so it is restored before leaving, otherwise
        // the next scene would start with time frozen.
        Time.timeScale = 1;
        CloseView();
        Singleton<SceneMgr>.Ins.LoadScene(SceneName.MainScene, () => {
            Singleton<UIMgr>.Ins.PushStack(E_UIName.MainView);
        });
    }

    void OnClickReplay() {
        Time.timeScale = 1;
        Singleton<SceneMgr>.Ins.LoadScene(SceneName.GameScene, () => {
            Singleton<UIMgr>.Ins.PushStack(E_UIName.GameView);
        });
    }

    void OnClickResume() {
        Time.timeScale = 1;
        CloseView();
    }
    #endregion
}

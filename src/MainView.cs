/*
 * Runs the home screen, which picks a game mode and shows the power count and its countdown. Power
 * change events are subscribed in OnEnter and removed in OnExit, while OnEnable refreshes the
 * number once directly. Picking a mode stores it in GameMgr and replaces this view with LevelView,
 * which reads that mode when enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainView : BaseUIModule {
    Transform modeLayout;
    Button settingBtn;
    Button powerBtn;
    Text powerCountTxt;

    #region Override
    public override void OnEnter() {
        base.OnEnter();
        Singleton<EventMgr>.Ins.AddEvent(E_EventType.ON_POWER_CHANGE, OnRefreshPowerValue);
    }
    public override void OnExit() {
        base.OnExit();
        Singleton<EventMgr>.Ins.RemoveEvent(E_EventType.ON_POWER_CHANGE, OnRefreshPowerValue);
    }
    private void OnEnable() {
        // OnRefreshPowerValue finds its text itself, so this call works before Start has run Init.
        OnRefreshPowerValue();
    }
    #endregion

    private void Start() {
        Init();
        MonoSingleton<SoundMgr>.Ins.PlayBGM(E_BGMClip.BGM);
    }

    /// <summary>
    /// Start runs before the first Update, so powerCountTxt is already set. While the counter runs,
    /// the label shows 60 minus GetCountTime(), so a value of 15 shows 45.
    /// </summary>
    private void Update() {
        if (MonoSingleton<PowerCtr>.Ins.isOnlineCount) {
            powerCountTxt.gameObject.SetActive(true);
            powerCountTxt.text = (60 - MonoSingleton<PowerCtr>.Ins.GetCountTime()).ToString();
        } else {
            powerCountTxt.gameObject.SetActive(false);
        }
    }

    void Init() {
        settingBtn = transform.Find("SettingBtn").GetButton();
        powerBtn = transform.Find("TopPowerView/button").GetButton();
        modeLayout = transform.Find("ModeLayout");

        settingBtn.AddListener(OnClickSettingBtn);
        powerBtn.AddListener(OnClickShowPower);
        powerCountTxt = transform.Find("TopPowerView/countValue").GetText();

        modeLayout.Find("Mode_1").GetButton().AddListener(() => {
            OnClickModeBtn(E_GameType.Mode_1);
        });
        modeLayout.Find("Mode_2").GetButton().AddListener(() => {
            OnClickModeBtn(E_GameType.Mode_2);
        });
        modeLayout.Find("Mode_3").GetButton().AddListener(() => {
            OnClickModeBtn(E_GameType.Mode_3);
        });
        modeLayout.Find("Mode_4").GetButton().AddListener(() => {
            OnClickModeBtn(E_GameType.Mode_4);
        });
    }

    #region OnClick
    private void OnClickSettingBtn() {
        Singleton<UIMgr>.Ins.PushStack(E_UIName.SettingView);
        MonoSingleton<AdsMgr>.Ins.m_AdsStarkAd.ShowInterstitiatal();
    }

    private void OnClickShowPower() {
        // With infinite power the power popup is skipped and a toast is shown instead.
        if (MonoSingleton<PowerCtr>.Ins.isInfiniteCount) {
            Singleton<UIMgr>.Ins.ShowToast("当前无限体力", 400f, 0.75f, false);
        } else {
            Singleton<UIMgr>.Ins.PushStack(E_UIName.PowerView);
        }
    }

    private void OnClickModeBtn(E_GameType mode) {
        // Modes are compared by enum value, so Mode_2 and every mode with a higher value get a
        // toast and stop here.
        if(mode >= E_GameType.Mode_2) {
            Singleton<UIMgr>.Ins.ShowToast("暂未开放");
            return;
        }
        // The mode must be stored before LevelView is pushed, because LevelView.RefreshView reads
        // m_GameType when enabled.
        MonoSingleton<GameMgr>.Ins.m_GameType = mode;

        Singleton<UIMgr>.Ins.PopStack();
        Singleton<UIMgr>.Ins.PushStack(E_UIName.LevelView);
    }
    #endregion


    private void OnRefreshPowerValue(params object[] args) {
        var valueTxt = transform.Find("TopPowerView/value").GetText();
        if (MonoSingleton<PowerCtr>.Ins.isInfiniteCount) {
            valueTxt.text = "∞";
        } else {
            valueTxt.text = Singleton<DataMgr>.Ins.power.ToString();
        }
    }
}

/*
 * Settings popup with sound and vibration toggles. Clicking a toggle flips the value in DataMgr
 * and fires its change event. While enabled, the popup listens for those events and redraws the
 * toggle from DataMgr, so the display follows the stored value however it changes. It shows a
 * native banner while open and requests an interstitial on close.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingView : BaseUIPopup
{
    /// <summary>
    /// Public, but InitView replaces it with the Layout child of content.
    /// </summary>
    public Transform layout;
    private Button btnSound;
    private Button btnVibrate;
    private Button btnClose;
    private Transform onSound;    //音效开启
    private Transform offSound;
    private Transform onLightSound;
    private Transform offLightSound;
    private Transform onVibrate; //震动开启
    private Transform offVibrate;
    private Transform onLightVibrate;
    private Transform offLightVibrate;

    /// <summary>
    /// Lookups run in Awake so the transforms exist before the first OnEnable refresh, which Unity
    /// calls after Awake.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        InitView();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.ShowNativeBanner, 10001);
    }

    public override void OnExit()
    {
        base.OnExit();
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.CloseNativeBanner, 10001);
    }

    private void OnEnable()
    {
        // Subscribing on enable and unsubscribing on disable keeps a hidden popup from reacting,
        // and the immediate refresh covers changes made while it was hidden.
        Singleton<EventMgr>.Ins.AddEvent(E_EventType.ON_SOUND_CHANGE, OnRefreshSound);
        Singleton<EventMgr>.Ins.AddEvent(E_EventType.ON_VIRARE_CHANGE, OnRefreshVibrate);

        OnRefreshSound();
        OnRefreshVibrate();
    }

    private void OnDisable()
    {
        Singleton<EventMgr>.Ins.RemoveEvent(E_EventType.ON_SOUND_CHANGE, OnRefreshSound);
        Singleton<EventMgr>.Ins.RemoveEvent(E_EventType.ON_VIRARE_CHANGE, OnRefreshVibrate);
    }

    private void InitView()
    {
        layout = content.Find("Layout");

        btnSound = layout.Find("Sound/toggleBK").GetButton();
        btnVibrate = layout.Find("Vibrate/toggleBK").GetButton();
        btnClose = content.Find("BtnClose").GetButton();

        onSound = layout.Find("Sound/toggleBK/on");
        offSound = layout.Find("Sound/toggleBK/off");
        onLightSound = layout.Find("Sound/toggleBK/onlight");
        offLightSound = layout.Find("Sound/toggleBK/offlight");
        onVibrate = layout.Find("Vibrate/toggleBK/on");
        offVibrate = layout.Find("Vibrate/toggleBK/off");
        onLightVibrate = layout.Find("Vibrate/toggleBK/onlight");
        offLightVibrate = layout.Find("Vibrate/toggleBK/offlight");

        btnSound.AddListener(OnClickSound);
        btnVibrate.AddListener(OnClickVibrate);
        btnClose.AddListener(OnClickClose);
    }

    /// <summary>
    /// Signature matches the event callback; the arguments are ignored. The on and onlight children
    /// show when sound is on, and off and offlight when it is off, so one pair is visible at a
    /// time.
    /// </summary>
    private void OnRefreshSound(params object[] obj)
    {
        var value = Singleton<DataMgr>.Ins.sound;
        onSound.gameObject.SetActive(value);
        offSound.gameObject.SetActive(!value);

        onLightSound.gameObject.SetActive(value);
        offLightSound.gameObject.SetActive(!value);
    }

    private void OnRefreshVibrate(params object[] obj)
    {
        var value = Singleton<DataMgr>.Ins.vibrate;
        onVibrate.gameObject.SetActive(value);
        offVibrate.gameObject.SetActive(!value);

        onLightVibrate.gameObject.SetActive(value);
        offLightVibrate.gameObject.SetActive(!value);
    }

    private void OnClickSound()
    {
        // The display is not changed here; it updates through the ON_SOUND_CHANGE handler, like
        // any other listener.
        Singleton<DataMgr>.Ins.sound = !Singleton<DataMgr>.Ins.sound;
        Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_SOUND_CHANGE);
    }

    private void OnClickVibrate()
    {
        Singleton<DataMgr>.Ins.vibrate = !Singleton<DataMgr>.Ins.vibrate;
        Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_VIRARE_CHANGE);
    }

    private void OnClickClose()
    {
        CloseView();
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.ShowNativeInterstitialAd, 1001);
    }
}

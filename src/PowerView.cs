/*
 * Popup offering addCount power for a rewarded video. A native banner shows while it is open, and
 * an interstitial is requested when it is dismissed without watching.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerView : BaseUIPopup
{
    private Button btnClose;
    private Button btnGive;
    private Button btnGet;

    private readonly int addCount = 20;

    private void Start()
    {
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

    private void InitView()
    {
        btnGive = content.Find("BtnGive").GetButton();
        btnGet = content.Find("BtnGet").GetButton();
        btnClose = content.Find("BtnClose").GetButton();
        btnGet.AddListener(OnClickGet);
        btnGive.AddListener(OnClickGive);
        btnClose.AddListener(OnClickClose);

        // Label shows the reward amount, for example +20.
        content.Find("Power/Text").GetText().text = "+" + addCount;
    }

    private void OnClickGet()
    {
        MonoSingleton<AdsMgr>.Ins.ShowReward(OnClickGetCallback);
    }

    private void OnClickGetCallback()
    {
        // Adds 20 power, then fires ON_POWER_CHANGE so power displays refresh, shows a toast and
        // closes.
        Singleton<DataMgr>.Ins.power += addCount;
        Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_POWER_CHANGE);
        Singleton<UIMgr>.Ins.ShowToast("体力 +" + addCount, 400f, 1f, false);
        CloseView();
    }

    /// <summary>
    /// Declining and closing behave the same: close the popup, then request an interstitial.
    /// </summary>
    private void OnClickGive()
    {
        CloseView();
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.ShowNativeInterstitialAd, 1001);
    }

    private void OnClickClose()
    {
        CloseView();
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.ShowNativeInterstitialAd, 1001);
    }
}

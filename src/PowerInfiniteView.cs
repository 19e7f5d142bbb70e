/*
 * Popup that grants infinite power after three rewarded videos. It counts watched videos in
 * PlayerPrefs, so progress survives closing the popup and restarting. A native banner shows while
 * it is open, and declining or closing hands off to PowerView and requests an interstitial.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerInfiniteView : BaseUIPopup
{
    private Button btnClose;
    private Button btnGive;
    private Button btnGet;
    /// <summary>
    /// Stored under a fixed PlayerPrefs key with default 0, so every read and write goes straight
    /// to persistent storage.
    /// </summary>
    private int videoCount
    {
        get
        {
            return PlayerPrefs.GetInt("PowerInfiniteViewVideoCountKey", 0);
        }
        set
        {
            PlayerPrefs.SetInt("PowerInfiniteViewVideoCountKey", value);
        }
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

    private void Start()
    {
        InitView();
    }

    private void InitView()
    {
        btnGive = content.Find("BtnGive").GetButton();
        btnGet = content.Find("BtnGet").GetButton();
        btnClose = content.Find("BtnClose").GetButton();
        btnGet.AddListener(OnClickGet);
        btnGive.AddListener(OnClickGive);
        btnClose.AddListener(OnClickClose);

        btnGet.transform.Find("Time/Text").GetText().text = string.Concat(videoCount, "/", 3);
    }

    private void OnClickGet()
    {
        MonoSingleton<AdsMgr>.Ins.ShowReward(OnClickGetCallback);
    }

    /// <summary>
    /// Passed to ShowReward as its callback. For example, a stored count of 2 becomes 3 and the
    /// label shows 3/3. The count then resets to 0, infinite power is set and the popup closes.
    /// </summary>
    private void OnClickGetCallback()
    {
        videoCount++;
        btnGet.transform.Find("Time/Text").GetText().text = string.Concat(videoCount, "/", 3);

        if (videoCount >= 3)
        {
            videoCount = 0;
            Singleton<UIMgr>.Ins.ShowToast("无限体力24小时", 400f, 1f, false);
            MonoSingleton<PowerCtr>.Ins.SetInfinite();
            CloseView();
        }
    }

    private void OnClickGive()
    {
        // Closes this popup before pushing PowerView onto the UI stack.
        CloseView();
        Singleton<UIMgr>.Ins.PushStack(E_UIName.PowerView);
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.ShowNativeInterstitialAd, 1001);
    }

    private void OnClickClose()
    {
        CloseView();
        Singleton<UIMgr>.Ins.PushStack(E_UIName.PowerView);
        MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.RequestAds(AdsType_Android.ShowNativeInterstitialAd, 1001);
    }
}

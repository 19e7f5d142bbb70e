using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Networking;

public class AdsAndroid : MonoBehaviour
{
    private AndroidJavaClass ac;
    private AndroidJavaObject ao;
    [SerializeField]
    public string channel = string.Empty;

    [SerializeField]
    private bool isRefreshBanner = false;
    [SerializeField]
    private float bannerRefreshMaxTime = 30;
    [SerializeField]
    private float bannerRefreshCurTime = 0;

    [SerializeField]
    private bool isQuitByPlatform = false;

    [SerializeField]
	private bool isNativeBanner = false;

	private int curBannerIndex = 0;
    private bool isAndroid { get { return MonoSingleton<AdsMgr>.Ins.m_AdsPlatform == AdsPlatform.Android; } }
    private UnityAction rewardUnityAction;

	private void Start()
	{
        gameObject.name = "SDKManager"; 
		
        Initialization();
	}

    private void Update()
	{
        if (!isAndroid)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Quit();
        }

        if (isRefreshBanner)
        {
            bannerRefreshCurTime += Time.deltaTime;
            if (bannerRefreshCurTime >= bannerRefreshMaxTime)
            {
                bannerRefreshCurTime = 0.0f;
                OnUpdateBannerPaused(false);
            }
        }
	}

	private void Initialization()
	{
        if (!isAndroid)
        {
            return;
        }

        ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		ao = ac.GetStatic<AndroidJavaObject>("currentActivity");

        if (ac == null || ao == null)
        {
            return;
        }

        channel = GetChannel();
        if (channel == "oppo")
        {
            InitializeAds("initNativeBanner", "OPPO_AD_ID_1", "15178", 00, -1);
            InitializeAds("initNativeInterstitialAd", "OPPO_AD_ID_2", "15177", 01, -1);
            InitializeAds("initRewardVideo", "OPPO_AD_ID_1", "15176", 101, -1);
        }
        else if (channel == "vivo")
        {
            InitializeAds("initBanner", "VIVO_BANNER_AD_ID", "15181", 0, -1);
            InitializeAds("initInterstitialAd", "VIVO_INTERSTITIAL_AD_ID", "15180", 1, -1);
            InitializeAds("initRewardVideo", "VIVO_REWARD_AD_ID", "15179", 101, -1);
        }
        else if (channel == "ByteDance")
        {
            InitializeAds("initNativeBanner", "mixNativeBanner", "15165", 0, -1);
            InitializeAds("initInterstitialAd", "mixInterstitialAd", "15164", 1, -1);
            InitializeAds("initNativeInterstitialAd", "mixNativeInterstitialAd", "15166", 2, -1);
            InitializeAds("initFullVideo", "mixFullVideo", "15163", 1001, -1);
            InitializeAds("initRewardVideo", "mixReward", "15162", 101, -1);
        }
        else if (channel == "MI")
        {
            InitializeAds("initNativeBanner", "NativeBanner1_MI_AD_ID_1", "15343", 1, 300);//静态表单
            InitializeAds("initNativeBanner", "NativeBanner1_MI_AD_ID_2", "15343", 2, 300);//插图图片
            InitializeAds("initNativeBanner", "NativeBanner1_MI_AD_ID_3", "15343", 3, 300);//banner图片
            InitializeAds("initNativeInterstitialAd", "NativeStyle1_MI_AD_ID_4", "15344", 1001, 300);// 插屏ID
            InitializeAds("initNativeBanner", "NativeBanner2_MI_AD_ID_5", "15345", 10001, 300);//banner视频素材
            InitializeAds("initRewardVideo", "MI_REWARD_AD_ID", "15346", 101, 300);
            StartCoroutine(OnStartToShowBanner(2.0f));
        }
	}

	private IEnumerator OnStartToShowBanner(float delay)
	{
	    yield return new WaitForSeconds(delay);
        RequestAds(AdsType_Android.ShowNativeBanner, 1);
	    isRefreshBanner = true;
        bannerRefreshCurTime = 0.0f;
	}

	public void RequestAds(AdsType_Android Type, int param = -1)
	{
        if (!isAndroid)
        {
            return;
        }

        Debug.Log("OnAdRequest------Type: " + Type + " Param: " + param);
		if (ao != null)
		{
			if (Type == AdsType_Android.ShowBanner)
			{
                ao.Call("showBanner", param);
			}
			else if (Type == AdsType_Android.CloseBanner)
			{
                ao.Call("closeBanner", param);
            }
            else if (Type == AdsType_Android.ShowNativeBanner)
			{
                ao.Call("showNativeBanner", param);
            }
            else if (Type == AdsType_Android.CloseNativeBanner)
			{
                ao.Call("closeNativeBanner", param);
            }
            else if (Type == AdsType_Android.ShowInterstitialAd)
			{
                ao.Call("showInterstitialAd", param);
			}
			else if (Type == AdsType_Android.ShowReward)
			{
                ao.Call("showRewardVideo", param);
			}
			else if (Type == AdsType_Android.ShowFullScreenVideo)
			{
				ao.Call("showFullVideo", param);
			}
			else if (Type == AdsType_Android.ShowNativeInterstitialAd)
			{
				ao.Call("showNativeInterstitialAd", param);
			}
			else if (Type == AdsType_Android.ShowMultipleNativeInterstitialAd)
			{
				ao.Call("showMultipleNativeInterstitialAd", param);
			}
			else if (Type == AdsType_Android.ShowSplashAd)
            {
                ao.Call("showSplashAd");
            }
        }
	}

    private string GetChannel()
    {
        if (!isAndroid)
        {
            return "";
        }

        return ao.Call<string>("getChannel");
    }

	private void InitializeAds(string Method, string adId, string openId, int param, int limit)
	{
        if (!isAndroid)
        {
            return;
        }

        ao.Call(Method, adId, openId, param, limit);
	}

	private void InitializeAds(string Method, string[] adIds, string openId, int param, int limit)
	{
        if (!isAndroid)
        {
            return;
        }

        ao.Call(Method, adIds, openId, param, limit);
	}

	public void CloseNativeIntertitiastal(int param)
	{
        if (!isAndroid)
        {
            return;
        }

        if (channel != "ByteDance")
        {
            return;
        }

        ao.Call("closeNativeInterstitialAd", param);
	}

    public void ShowReward(UnityAction cb)
    {
        if (!isAndroid)
        {
            return;
        }

        if (cb == null)
        {
            return;
        }

        rewardUnityAction = cb;

        if (MonoSingleton<AdsMgr>.Ins.m_AdsPlatform == AdsPlatform.Android)
        {
            RequestAds(AdsType_Android.ShowReward, 101);
        }
        else if (MonoSingleton<AdsMgr>.Ins.m_AdsPlatform == AdsPlatform.None)
        {
            rewardUnityAction.Invoke();
            rewardUnityAction = null;
        }
    }

    public void OnUpdateBannerPaused(bool pause)
    {
        if (!isAndroid)
        {
            return;
        }

        if (pause)
        {
            if (isNativeBanner)
            {
                RequestAds(AdsType_Android.CloseNativeBanner, curBannerIndex);
            }
            else
            {
                RequestAds(AdsType_Android.CloseBanner, curBannerIndex);
            }
            isRefreshBanner = false;
            bannerRefreshCurTime = 0;
        }
        else
        {
            curBannerIndex++;
            if (curBannerIndex > 3)
            {
                curBannerIndex = 1;
            }

            if (isNativeBanner)
            {
                RequestAds(AdsType_Android.ShowNativeBanner, curBannerIndex);
            }
            else
            {
                RequestAds(AdsType_Android.ShowBanner, curBannerIndex);
            }
            isRefreshBanner = true;
            bannerRefreshCurTime = 0;
        }
    }

    public void Jump(int type = 3)
    {
        if (!isAndroid)
        {
            return;
        }

        ao.Call("jump", type);
	}

    private void OnRewardCallBack()
	{
        if (rewardUnityAction == null)
        {
            return;
        }

        rewardUnityAction.Invoke();
        rewardUnityAction = null;
	}

    public void Quit()
    {
        if (isQuitByPlatform)
        {
            ao.Call("onQuitGame");
            return;
        }

        Application.Quit();
    }

    private IEnumerator DelayToDo(Action action, float time)
    {
        yield return new WaitForSeconds(time);
        if (action != null)
        {
            action();
        }
    }

    private void onAdReady(System.Object obj)
	{
		Debug.Log("WDunity_onAdFailed:" + obj.ToString());
		AndroidAdsCallBackInfo info = JsonUtility.FromJson<AndroidAdsCallBackInfo>(obj.ToString());
	}

    private void onAdClose(System.Object obj)
    {
        Debug.Log("WDunity_onAdClose:" + obj.ToString());
        AndroidAdsCallBackInfo info = JsonUtility.FromJson<AndroidAdsCallBackInfo>(obj.ToString());
    }

    private void onAdShow(System.Object obj)
    {
        Debug.Log("WDunity_onAdShow:" + obj.ToString());
        AndroidAdsCallBackInfo info = JsonUtility.FromJson<AndroidAdsCallBackInfo>(obj.ToString());
    }

    private void onAdFailed(System.Object obj)
    {
        Debug.Log("WDunity_onAdFailed:" + obj.ToString());
        AndroidAdsCallBackInfo info = JsonUtility.FromJson<AndroidAdsCallBackInfo>(obj.ToString());
        if (info.param == "101")
			Singleton<UIMgr>.Ins.ShowToast("暂无资源,请稍后重试");
    }

    private void onAdClick(System.Object obj)
    {
        Debug.Log("WDunity_onAdClick:" + obj.ToString());
    }

    private void onAdComplete(System.Object obj)
    {
        Debug.Log("WDunity_onAdComplete:" + obj.ToString());
        AndroidAdsCallBackInfo info = JsonUtility.FromJson<AndroidAdsCallBackInfo>(obj.ToString());
        Debug.Log("WD :"+info.type);
		Debug.Log("WD :"+info.param);
		Debug.Log("WD :"+info.msg);
        if (info.param == "101")
        {
            OnRewardCallBack();
        }
    }
}

public class AndroidAdsCallBackInfo
{
    public string type;
    public string param;
    public string msg;
}

using System;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Events;
using UnityEngine.Experimental.Rendering;

[Serializable]
public class AdsConfigItem
{
	public AdsType_IOS _adsType;
	public string _adID;
    public int _openID;
    public OpenIDDataItem _openIDData;
}

public class AdsIOS : MonoBehaviour
{
    public bool isRefreshBanner = true;
    public float bannerRefreshMaxTime = 30.0f;
    public float bannerRefreshCurTime = 0.0f;

    [SerializeField]
	private string pangleAppId;
    [SerializeField]
    private string serverOAID;
    [SerializeField]
    private string serverOAVersion;
	[SerializeField]
	private AdsConfigItem[] adsConfigItems;

    private ServerOA serverOA;

	private bool isIOS { get { return MonoSingleton<AdsMgr>.Ins.m_AdsPlatform == AdsPlatform.IOS; } }

	private void Start()
	{
        if (!isIOS)
        {
            return;
        }

        TDInit();

        serverOA = gameObject.AddComponent<ServerOA>();

        serverOA.LoadAuthentication(serverOAID);
        serverOA.LoadOpenIDData(adsConfigItems, serverOAVersion);

        MonoSingleton<NativeBridge>.Ins.GetUUIDInKeychain((uuid) =>
        {
            if (!string.IsNullOrEmpty(uuid))
            {
                serverOA.ReportNewUser(serverOAID, uuid);

                TDSetProfile(uuid);
            }
        });

        InitPangleSDK();
        ShowSplash(() => {
			FindObjectOfType<InitScene>().Load();
			ShowBanner();
		});
	}

    private void Update()
	{
        if (!isIOS)
        {
            return;
        }

        if (isRefreshBanner)
        {
            bannerRefreshCurTime += Time.deltaTime;
            if (bannerRefreshCurTime >= bannerRefreshMaxTime)
            {
                bannerRefreshCurTime = 0.0f;
                ShowBanner();
            }
        }
	}

    private void InitPangleSDK()
    {
        IOSNative.InitAds(pangleAppId);
    }

    public void ShowSplash(UnityAction cb)
    {
        IOSNative.ShowSplash(() => { if (cb != null) cb(); });
    }

    public void ShowBanner()
    {
        IOSNative.ShowBanner();
	}

    public void ShowInterstitial()
    {
        IOSNative.ShowInterstitial();
    }

    public void ShowFullScreen(UnityAction cb)
    {
        IOSNative.ShowFullScreen(() => { if (cb != null) cb(); });
    }

    public void ShowReward(UnityAction cb)
    {
        IOSNative.ShowReward(() => { if (cb != null) cb(); });
    }

	public AdsConfigItem[] GetAdsConfig()
	{
		return adsConfigItems;
	}

    public void SetAdsConfig(OpenIDDataItem item)
    {
        AdsConfigItem findItem = Array.Find(adsConfigItems,(value) => { return value._openID == item._id; });
        if (findItem == null)
        {
            return;
        }
        findItem._openIDData = item;
    }

    private void TDInit()
	{
        IOSNative.TDInit();
    }

	private void TDSetProfile(string userID)
	{
        IOSNative.TDSetProfile(userID);
	}
}

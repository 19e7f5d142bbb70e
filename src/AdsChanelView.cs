using UnityEngine.UI;
using UnityEngine;


public class AdsChanelView : MonoBehaviour
{
    public GameObject OPPOMini;
    public GameObject OPPOQuit;
    public GameObject VIVOCustom;

    public GameObject privacyagreementHaiNan;
    public GameObject privacyagreementTCHD;
    public GameObject privacyagreementHaiNan2;
    public GameObject ageAppropriateTips;

    private void Start()
    {
        InitAd();
    }

    private void InitAd()
	{
        if (MonoSingleton<AdsMgr>.Ins.m_AdsPlatform != AdsPlatform.Android)
        {
            return;
        }

        OPPOMini.SetActive(MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.channel == "oppo");
        OPPOQuit.SetActive(MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.channel == "oppo");
        OPPOMini.GetComponent<Button>().onClick.AddListener(() =>
        {
            MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.Jump(3);
        });
        OPPOQuit.GetComponent<Button>().onClick.AddListener(() =>
        {
            MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.Quit();
        });

        VIVOCustom.SetActive(MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.channel == "vivo");
        if (MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.channel == "oppo" || MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.channel == "vivo")
        {
            privacyagreementHaiNan.SetActive(true);
        }

        if (MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.channel == "huawei")
        {
            privacyagreementHaiNan2.SetActive(true);
        }

        if (MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.channel == "ByteDance")
        {
            ageAppropriateTips.SetActive(true);
            privacyagreementTCHD.SetActive(true);
        }
        if (MonoSingleton<AdsMgr>.Ins.m_AdsAndroid.channel == "MI")
        {
            privacyagreementTCHD.SetActive(true);
        }
	}
}

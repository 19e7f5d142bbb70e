using UnityEngine;
using UnityEngine.Events;

public class AdsMgr : MonoSingleton<AdsMgr>
{
	[SerializeField]
	public AdsPlatform m_AdsPlatform;

	[SerializeField]
    private GameObject m_IOSAdsController;
	public AdsIOS m_AdsIOS
	{
		get { return m_IOSAdsController.GetComponent<AdsIOS>(); }
	}

	[SerializeField]
    private GameObject m_AndroidAdsController;
	public AdsAndroid m_AdsAndroid
	{
		get { return m_AndroidAdsController.GetComponent<AdsAndroid>();}
	}

	[SerializeField]
    private GameObject m_StarkAdsController;
	public StarkAdMgr m_AdsStarkAd
	{
		get { return m_StarkAdsController.GetComponent<StarkAdMgr>();}
	}

    private void Start()
    {
        if (m_AdsPlatform == AdsPlatform.None)
        {
            m_AndroidAdsController.SetActive(true);
            m_IOSAdsController.SetActive(true);
            m_StarkAdsController.SetActive(true);
            return;
        }

        m_AndroidAdsController.SetActive(m_AdsPlatform == AdsPlatform.Android);
        m_IOSAdsController.SetActive(m_AdsPlatform == AdsPlatform.IOS);
        m_StarkAdsController.SetActive(m_AdsPlatform == AdsPlatform.StarkAd);
    }

    public void ShowReward(UnityAction cb)
    {
        if (cb == null)
        {
            return;
        }

        if (m_AdsPlatform == AdsPlatform.None)
        {
            cb();
            cb = null;
        }
        else if (m_AdsPlatform == AdsPlatform.Android)
        {
            m_AdsAndroid.ShowReward(cb);
        }
        else if (m_AdsPlatform == AdsPlatform.StarkAd)
        {
            m_AdsStarkAd.ShowRewardVideo(cb);
        }
        else if (m_AdsPlatform == AdsPlatform.IOS)
        {
            m_AdsIOS.ShowReward(cb);
        }
    }
}

using UnityEngine;
using LitJson;

public class ServerOA : MonoBehaviour
{
    public bool isAuthentication = false;

    private string urlOpenID = "https://backend.example/index.php/getNewSwitch";
    private string urlReportNew = "https://backend.example/index.php/statisticMixData";
    private string urlAuthentication = "https://backend.example/index.php/getLoginSwitch";

    public void ReportNewUser(string serverOAID, string userID)
    {
        string url = urlReportNew + "?uniqid=" + serverOAID + "&devid=" + userID;
        StartCoroutine(MonoSingleton<HttpsMgr>.Ins.GetRequest(url, (string result) => {
            print("ReportNewUser:" + result);
        }));
    }

    public void LoadAuthentication(string serverOAID)
    {
        string url = urlAuthentication + "?" + "pld_mediaId" + "=" + serverOAID;
        StartCoroutine(MonoSingleton<HttpsMgr>.Ins.GetRequest(url, (string result) => {
            if (string.IsNullOrEmpty(result))
            {
                return;
            }

            JsonData jsonData = JsonMapper.ToObject(result);
            if (jsonData.Keys.Contains("code"))
            {
                if (jsonData["code"].ToString() == "200")
                {
                    if (jsonData.Keys.Contains("data"))
                    {
                        JsonData item = jsonData["data"];
                        if (item != null && !string.IsNullOrEmpty(item.ToString()))
                        {
                            string isopen = item["realname_switch"].ToString();
                            this.isAuthentication = isopen == "1";
                        }
                    }
                }
            }
        }));
    }

    public void LoadOpenIDData(AdsConfigItem[] adsConfigItems, string version)
    {
        for (int i = 0; i < adsConfigItems.Length; i++)
        {
            if (adsConfigItems[i]._openID > 0)
            {
                string url = urlOpenID + "?" + "id" + "=" + adsConfigItems[i]._openID + "&version=" + version;
                StartCoroutine(MonoSingleton<HttpsMgr>.Ins.GetRequest(url, OnLoadedOpenIDData));
            }
        }
    }

    private void OnLoadedOpenIDData(string result)
    {
        if (string.IsNullOrEmpty(result))
        {
            return;
        }

        JsonData jd = JsonMapper.ToObject(result);
        if (jd.Keys.Contains("code"))
        {
            if (jd["code"].ToString() == "200")
            {
                if (jd.Keys.Contains("data"))
                {
                    JsonData item = jd["data"];
                    OpenIDDataItem data = new OpenIDDataItem();
                    if (item != null && !string.IsNullOrEmpty(item.ToString()))
                    {
                        data._id = int.Parse(item["id"].ToString());
                        data._product_name = item["product_name"].ToString();
                        data._switch = int.Parse(item["switch"].ToString());
                        data._time_switch = item["time_switch"].ToString();
                        data._rate = item["rate"].ToString();
                        data._show_rate = item["show_rate"].ToString();
                        data._show_limit = int.Parse(item["show_limit"].ToString());
                        data._area = item["area"].ToString();
                        data._is_free = int.Parse(item["is_free"].ToString());
                        data._is_hide = int.Parse(item["is_hide"].ToString());
                        data._interval = int.Parse(item["interval"].ToString());
                        data._close_counts = int.Parse(item["close_counts"].ToString());
                        data._ad_switch = int.Parse(item["ad_switch"].ToString());
                        data._ad_area = item["ad_area"].ToString();
                    }
                    MonoSingleton<AdsMgr>.Ins.m_AdsIOS.SetAdsConfig(data);
                }
            }
        }
        else if (jd.Keys.Contains("error"))
        {
            Debug.LogError(jd["error"].ToString() + "   " + result);
        }
    }

    public bool PreShow(int id)
    {
        if (id <= 0)
        {
            return true;
        }

        bool isOpen = GetIsOpen(id);
        bool isShow = GetIsShowByRate(id);
        return isOpen && isShow;
    }

    public bool IsFree(int id)
    {
        return GetIsFree(id);
    }

    private bool GetIsOpen(int id)
    {
        AdsConfigItem item = System.Array.Find(MonoSingleton<AdsMgr>.Ins.m_AdsIOS.GetAdsConfig(),
                                (AdsConfigItem item1) =>
                                {
                                    return item1._openID == id;
                                });

        if (item == null || item._openIDData == null)
        {
            return true;
        }

        return item._openIDData._is_free == 0;
    }

    //是否免费
    private bool GetIsFree(int id)
    {
        AdsConfigItem item = System.Array.Find(MonoSingleton<AdsMgr>.Ins.m_AdsIOS.GetAdsConfig(),
                                (AdsConfigItem item1) =>
                                {
                                    return item1._openID == id;
                                });

        if (item == null || item._openIDData == null)
        {
            return true;
        }

        return item._openIDData._is_hide == 1;
    }

    //获取展示概率
    private bool GetIsShowByRate(int id)
    {
        AdsConfigItem item = System.Array.Find(MonoSingleton<AdsMgr>.Ins.m_AdsIOS.GetAdsConfig(),
                        (AdsConfigItem item1) =>
                        {
                            return item1._openID == id;
                        });

        if (item == null || item._openIDData == null || string.IsNullOrEmpty(item._openIDData._show_rate))
        {
            return true;
        }
        return Random.Range(0.0f, 1.0f) <= float.Parse(item._openIDData._show_rate);
    }
}

[System.Serializable]
public class OpenIDDataItem
{
    public int _id;
    public  string _product_name;
    public int _switch;
    public string _time_switch;
    public string _rate;
    public string _show_rate;
    public int _show_limit;
    public string _area;
    public int _is_free;
    public int _is_hide;
    public int _interval;
    public int _close_counts;
    public int _ad_switch;
    public string _ad_area;
}

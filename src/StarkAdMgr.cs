using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;

public class StarkAdMgr : MonoBehaviour
{
    /// <summary>是否在开启插屏的活动期间</summary>
    public int interstitiatalOpenId = 0;
    /// <summary>是否打开插屏</summary>
    /// 先讲这个设定为false不展示广告
    public bool isInterstitiatalOpen = false;

    /// <summary>是否录屏准备完毕</summary>
    public bool isRecordReady = false;

    private string url = "https://backend.example/index.php/getNewSwitch";
    private readonly string tag = "StarkAdMgr";

    public bool isStark
    {
        get
        {
            return MonoSingleton<AdsMgr>.Ins.m_AdsPlatform == AdsPlatform.StarkAd;
        }
    }

    void Start()
    {
        gameObject.name = "StarkAdMgr";
        if(!isStark)
        {
            return;
        }
        StartCoroutine(MonoSingleton<HttpsMgr>.Ins.GetRequest(url + "?id=" + interstitiatalOpenId, LoadIntertitiatalOpenIdResultCallBack));
    }

    private void LoadIntertitiatalOpenIdResultCallBack(string result)
    {
        if (string.IsNullOrEmpty(result))
        {
            return;
        }
        LitJson.JsonData jdRoot = LitJson.JsonMapper.ToObject(result);
        if (jdRoot.Keys.Contains("code"))
        {
            if (jdRoot["code"].ToString() == "200" &&
                jdRoot.Keys.Contains("data"))
            {
                LitJson.JsonData jdData = jdRoot["data"];
                if (jdData != null && !string.IsNullOrEmpty(jdData.ToString()))
                {
                    if (jdData.Keys.Contains("switch"))
                    {
                        Debug.LogError(jdData["switch"].ToString());
                    }
                    isInterstitiatalOpen = !int.Parse(jdData["show_limit"].ToString()).Equals(0);
                }
            }
        }
        else if (jdRoot.Keys.Contains("error"))
        {
            Debug.LogError(jdRoot["error"].ToString()+"   "+result);
        }
    }

    /// <summary>开始录制</summary>
    public void StartRecord()
    {
        if(!isStark)
        {
            return;
        }
        isRecordReady = false;
#if CC_STARKSDK && UNITY_WEBGL && !UNITY_EDITOR
        StarkSDK.API.StarkInterstitiai.StartRecord();
#endif
    }

    /// <summary>结束录制，生成临时录屏文件，调用ShareRecord分享</summary>
    public void StopRecord()
    {
        if (!isStark)
        {
            return;
        }

#if CC_STARKSDK  && UNITY_WEBGL && !UNITY_EDITOR
        StarkSDK.API.StarkInterstitiai.StopRecord();
#endif
        isRecordReady = true;
    }

    /// <summary>分享录屏文件</summary>
    public void ShareRecord()
    {
        if (!isStark)
        {
            return;
        }
#if CC_STARKSDK && UNITY_WEBGL && !UNITY_EDITOR
        StarkSDK.API.StarkInterstitiai.ShareRecord();
#endif
    }

    /// <summary>显示插屏</summary>
    public void ShowInterstitiatal()
    {
        if (!isStark)
        {
            return;
        }
#if CC_STARKSDK && UNITY_WEBGL && !UNITY_EDITOR
        StarkSDK.API.StarkInterstitiai.ShowInterestitial();
#endif
    }

    /// <summary>播放激励视频</summary>
    /// <param name="cb">视频播放完成回调</param>
    public void ShowRewardVideo(UnityAction cb)
    {
        if (!isStark)
        {
            return;
        }
#if CC_STARKSDK && UNITY_WEBGL && !UNITY_EDITOR
        StarkSDK.API.StarkAD.ShowRewardVideo(cb);
#endif
    }

    /// <summary>上报事件</summary>
    private void Report(string eventName, Dictionary<string, object> param)
    {
        if (!isStark)
        {
            return;
        }
#if CC_STARKSDK && UNITY_WEBGL && !UNITY_EDITOR
        StarkSDK.API.StarkGSA.ReportEvent(eventName, param);
#endif
    }

    /// <summary>进应用</summary>
    public void ReportEventIntoHome()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        Report("Into_Home", param);
    }

    /// <summary>加载开始数据上报</summary>
    public void ReportEventLoadStart()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        Report("Load_Start", param);
    }

    /// <summary>加载结束数据上报</summary>
    public void ReportEventLoadEnd()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        Report("Load_End", param);
    }

    /// <summary>进入关卡数据上报</summary>
    public void ReportEventLevelEnter(int mode, int level)
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("mode", mode);
        param.Add("level", level);
        Report("Level_Enter", param);
    }

    /// <summary>结束关卡数据上报</summary>
    public void ReportEventLevelEnd(int mode,int level,bool isVic)
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("mode", mode);
        param.Add("level", level);
        param.Add("state", isVic?"Vic":"Fail");
        Report("Level_End", param);
    }
}

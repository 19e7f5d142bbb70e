/*
 * Stand-in for the StarkSDK (ByteDance mini-game SDK) calls of StarkAdMgr: screen recording and
 * sharing, interstitials, reward videos (watched to the end at once) and event reports. Each call
 * logs a line with Debug.Log.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace StarkSDK.API
{
    public static class StarkInterstitiai
    {
        public static bool recording, hasRecord;
        public static int shares, interstitials;

        public static void StartRecord()
        {
            recording = true;
            Debug.Log("StarkInterstitiai.StartRecord");
        }

        public static void StopRecord()
        {
            if (recording) hasRecord = true;
            recording = false;
            Debug.Log("StarkInterstitiai.StopRecord");
        }

        public static void ShareRecord()
        {
            if (hasRecord) shares++;
            Debug.Log(hasRecord ? "StarkInterstitiai.ShareRecord" : "StarkInterstitiai.ShareRecord (nothing recorded)");
        }

        public static void ShowInterestitial()
        {
            interstitials++;
            Debug.Log("StarkInterstitiai.ShowInterestitial");
        }
    }

    public static class StarkAD
    {
        public static int rewardVideos;

        /// <summary>The video counts as watched to the end at once: cb is called back.</summary>
        public static void ShowRewardVideo(UnityAction cb)
        {
            rewardVideos++;
            Debug.Log("StarkAD.ShowRewardVideo");
            cb?.Invoke();
        }
    }

    public static class StarkGSA
    {
        /// <summary>Logs e.g. "StarkGSA.ReportEvent Level_Enter {mode=1, level=3}".</summary>
        public static void ReportEvent(string name, Dictionary<string, object> param)
        {
            string args = param == null ? "" : string.Join(", ", param.Select(p => p.Key + "=" + p.Value));
            Debug.Log("StarkGSA.ReportEvent " + name + " {" + args + "}");
        }
    }
}

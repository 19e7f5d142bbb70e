/*
 * Regenerates drawing power up to a cap of 20 and runs a 24-hour unlimited-power period, both kept
 * in PlayerPrefs. While the game runs, one point is added per 60 seconds below the cap. On start
 * and on regaining focus, the time since the stored exit moment is credited the same way.
 * ON_POWER_CHANGE, raised here and by code that spends power, decides whether the online counter
 * runs.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class PowerCtr : MonoSingleton<PowerCtr>
{
    readonly int onlineTime = 60;
    readonly int offlineTime = 60;
    /// <summary>
    /// Seconds gathered toward the next point; GetCountTime returns this value floored.
    /// </summary>
    public float onlineCurTime;
    public bool isOnlineCount;
    public float infiniteCurTime;
    public bool isInfiniteCount;
    protected PowerCtr() { }
    bool isInfinite
    {
        // Stored as 1 or 0; a missing key reads as 0, which means off.
        get { return PlayerPrefs.GetInt("IsInfiniteKey") == 1; }
        set { PlayerPrefs.SetInt("IsInfiniteKey", value ? 1 : 0); }
    }
    DateTime infiniteTime
    {
        get
        {
            // Dates are stored with DateTime.ToString and read back with DateTime.Parse; a missing
            // key yields the current time, so a first launch credits no time.
            return DateTime.Parse(PlayerPrefs.GetString("InfiniteTimeKey", DateTime.Now.ToLocalTime().ToString()));
        }
        set { PlayerPrefs.SetString("InfiniteTimeKey", value.ToString()); }
    }
    DateTime exitTime
    {
        get
        {
            return DateTime.Parse(PlayerPrefs.GetString("ExitTimeKey", DateTime.Now.ToLocalTime().ToString()));
        }
        set { PlayerPrefs.SetString("ExitTimeKey", value.ToString()); }
    }
    private void OnEnable()
    {
        Singleton<EventMgr>.Ins.AddEvent(E_EventType.ON_POWER_CHANGE, OnPowerChange);
    }
    private void Start()
    {
        InitValue();
    }
    private void OnDisable()
    {
        Singleton<EventMgr>.Ins.RemoveEvent(E_EventType.ON_POWER_CHANGE, OnPowerChange);
    }
    private void Update()
    {
        if (isInfiniteCount)
        {
            infiniteCurTime += Time.deltaTime;
            // The 24-hour limit is checked every 10 seconds rather than every frame.
            if(infiniteCurTime >= 10)
            {
                infiniteCurTime = 0;
                if (GetTimeDuration(infiniteTime, DateTime.Now.ToLocalTime()).TotalHours > 24f)
                {
                    isInfinite = false;
                    isInfiniteCount = false;
                    Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_POWER_CHANGE);
                }
            }
        }
        if (isOnlineCount)
        {
            onlineCurTime += Time.deltaTime;
            if (onlineCurTime >= onlineTime)
            {
                onlineCurTime = 0;
                // Raising the event lets OnPowerChange stop the counter once power reaches 20.
                Singleton<DataMgr>.Ins.power += 1;
                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_POWER_CHANGE);

            }
        }
    }
    private void OnApplicationQuit()
    {
        SetExitTime();
    }
    private void OnApplicationFocus(bool focus)
    {
        // Regaining focus credits the time spent away; losing focus stores the moment to count
        // from.
        if (focus)
        {
            InitValue();
        }
        else
        {
            SetExitTime();
        }
    }
    public int GetCountTime()
    {
        return (int)Mathf.Floor(onlineCurTime);
    }
    void InitValue()
    {
        if(isInfinite)
        {
            if(GetTimeDuration(infiniteTime,DateTime.Now).TotalHours >= 24)
            {
                isInfinite = false;
                isInfiniteCount = false;
            }
            else
            {
                isInfiniteCount = true;
            }
        }
        else
        {
            isInfiniteCount = false;
        }

        if(Singleton<DataMgr>.Ins.power < 20)
        {
            TimeSpan timeSpan = GetTimeDuration(exitTime, DateTime.Now);
            // Whole minutes away become points: 185 seconds gives 3, so power 12 becomes 15, while
            // power 18 with 10 minutes away stops at 20.
            int recoverPower = (int)(timeSpan.TotalSeconds / offlineTime);
            int curPower = Singleton<DataMgr>.Ins.power;
            Singleton<DataMgr>.Ins.power = Math.Min(20, curPower + recoverPower);
            Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_POWER_CHANGE);
            // Resetting the exit moment keeps the same gap from being credited again on the next
            // focus.
            SetExitTime();
        }
        if (Singleton<DataMgr>.Ins.power >= 20 || isInfinite)
        {
            isOnlineCount = false;
        }
        else
        {
            isOnlineCount = true;
        }
    }
    void OnPowerChange(params object[] args)
    {
        // Same rule as at the end of InitValue, applied again after every power change.
        if (Singleton<DataMgr>.Ins.power >= 20 || isInfinite)
        {
            isOnlineCount = false;
        }
        else
        {
            isOnlineCount = true;
        }
    }
    TimeSpan GetTimeDuration(DateTime last,DateTime cur)
    {
        // Returns the absolute gap, so the order of the two dates does not matter.
        if (cur.Subtract(last).TotalSeconds > 0)
        {
            return new TimeSpan(cur.Subtract(last).Ticks);
        }
        else
        {
            return new TimeSpan(last.Subtract(cur).Ticks);
        }
    }
    void SetExitTime()
    {
        exitTime = DateTime.Now.ToLocalTime();
    }
    public void SetInfinite()
    {
        isInfiniteCount = true;
        isInfinite = true;
        // The 24 hours are measured from this moment.
        infiniteTime = DateTime.Now.ToLocalTime();
        Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_POWER_CHANGE);
    }
}

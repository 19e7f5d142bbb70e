using System;
using UnityEngine;
using Xunit;

public class PowerTests : GameTest
{
    [Fact]
    public void TimeAwayIsCreditedInWholeMinutesUpTo20AndOnlineAddsOneAMinute()
    {
        PlayerPrefs.SetInt("PowerKey", 10);
        PlayerPrefs.SetString("ExitTimeKey", DateTime.Now.AddSeconds(-185).ToString());
        Start();
        Assert.Equal(13, Singleton<DataMgr>.Ins.power);
        Assert.Contains("value \"13\"", host.Screen());
        Assert.Contains("countValue", host.Screen());

        host.Wait(60);
        Assert.Equal(14, Singleton<DataMgr>.Ins.power);

        host.Focus(false);
        PlayerPrefs.SetString("ExitTimeKey", DateTime.Now.AddMinutes(-10).ToString());
        host.Focus(true);
        host.Frame();
        Assert.Equal(20, Singleton<DataMgr>.Ins.power);
        Assert.False(MonoSingleton<PowerCtr>.Ins.isOnlineCount);
    }
}

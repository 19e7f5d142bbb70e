/*
 * Logs the time elapsed since Start every three seconds, as total minutes and total seconds;
 * Duration keeps it positive, so after 6 seconds it logs 0.1===6.
 */
using System;

using UnityEngine;

public class Sample : MonoBehaviour
{
    private TimeSpan ts1;
    private TimeSpan ts2;
    void Start()
    {
        ts1 = new TimeSpan(DateTime.Now.ToLocalTime().Ticks);

        InvokeRepeating(nameof(Test), 0, 3);
    }

    private void Test()
    {
        TimeSpan span;
        ts2 = new TimeSpan(DateTime.Now.ToLocalTime().Ticks);
        span = ts2.Subtract(ts1).Duration();
        Debug.LogFormat("{0}==={1}", span.TotalMinutes, span.TotalSeconds);
    }
}

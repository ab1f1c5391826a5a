/*
 * Static timing helpers. GetNowTime returns the time elapsed since the 1970 epoch, in seconds or
 * milliseconds. Each getMethodExpendMS overload wraps an action and its zero, one or two arguments
 * in a closure and hands it to MeasureMS. MeasureMS runs the closure under a Stopwatch and prints
 * the elapsed milliseconds.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.Events;

public class Utils
{
    /// <summary>
    /// The epoch is converted to local time once, so subtracting it from DateTime.Now, which is
    /// also local, gives the time since the epoch.
    /// </summary>
    private static DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));

    /// <summary>
    /// 当前时间（自1970年起），默认单位秒，isReturnMS为true时单位毫秒
    /// </summary>
    public static long GetNowTime(bool isReturnMS = false)
    {
        // Ticks are 100 ns units, so dividing by 10000 gives milliseconds; for example 25,000,000
        // ticks becomes 2500 ms, which the integer division below turns into 2 s.
        long elapsedMs = (DateTime.Now.Ticks - startTime.Ticks) / TimeSpan.TicksPerMillisecond;
        if (isReturnMS)
        {
            return elapsedMs;
        }
        return elapsedMs / 1000L;
    }

    public static void getMethodExpendMS(UnityAction action)
    {
        MeasureMS(() => action.Invoke());
    }

    public static void getMethodExpendMS<T0>(UnityAction<T0> action, T0 arg0)
    {
        MeasureMS(() => action.Invoke(arg0));
    }

    public static void getMethodExpendMS<T0, T1>(UnityAction<T0, T1> action, T0 arg0, T1 arg1)
    {
        MeasureMS(() => action.Invoke(arg0, arg1));
    }

    // 打印方法执行耗时
    private static void MeasureMS(Action run)
    {
        Stopwatch watch = new Stopwatch();
        watch.Start();
        run();
        watch.Stop();
        MonoBehaviour.print(string.Format("total: {0} ms", watch.ElapsedMilliseconds));
    }
}

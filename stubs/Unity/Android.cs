/*
 * Stand-in for Unity's Android bridge (AndroidJavaObject / AndroidJavaClass), acting as a plain
 * ad SDK: the current activity answers getChannel with AndroidJavaObject.channel and answers
 * showRewardVideo by a UnitySendMessage to "SDKManager" (onAdComplete, or onAdFailed when
 * rewardFails is set). Every call is logged.
 */
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Host: the channel the activity reports.</summary>
        public static string channel = "oppo";
        /// <summary>Host: when true, reward videos answer onAdFailed ("no fill").</summary>
        public static bool rewardFails;

        public string className { get; private set; }

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            Log(methodName, args);
            if (methodName == "showRewardVideo")
            {
                string param = args != null && args.Length > 0 ? Format(args[0]) : "";
                string json = "{\"type\":\"reward\",\"param\":\"" + param + "\",\"msg\":\"" + (rewardFails ? "no fill" : "complete") + "\"}";
                UnitySendMessage("SDKManager", rewardFails ? "onAdFailed" : "onAdComplete", json);
            }
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Log(methodName, args);
            if (methodName == "getChannel" && typeof(T) == typeof(string)) return (T)(object)channel;
            return default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity" && typeof(T).IsAssignableFrom(typeof(AndroidJavaObject)))
                return (T)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
            return default(T);
        }

        /// <summary>Sends a message to the active object of that name, as the Android side's UnitySendMessage.</summary>
        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            GameObject go = Engine.AllLive().FirstOrDefault(g => g.name == objectName && g.activeInHierarchy);
            if (go) go.SendMessage(methodName, message);
            else Debug.Log("UnitySendMessage: object " + objectName + " not found");
        }

        static void Log(string methodName, object[] args)
        {
            Debug.Log("AndroidJavaObject.Call " + methodName + "(" + string.Join(",", (args ?? new object[0]).Select(Format)) + ")");
        }

        static string Format(object a)
        {
            if (a is Array arr) return "[" + string.Join(",", arr.Cast<object>().Select(Format)) + "]";
            return Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

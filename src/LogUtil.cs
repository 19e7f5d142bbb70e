/*
 * Logging helpers that join arguments with commas after a tag. For example, Log("Net", 404, "x")
 * prints "Net:404,x".
 */
using UnityEngine;

public class LogUtil
{
    public static void LogError(string tag,params object[] args)
    {
        string argsToStr = string.Empty;
        foreach (var item in args)
        {
            // The first-item check tests for an empty string, so leading items whose text is empty
            // add no comma: ("", "a") yields "a". A null item throws when ToString is called on
            // it.
            if (argsToStr == string.Empty)
            {
                argsToStr += item.ToString();
            }
            else
            {
                argsToStr += ("," + item.ToString());
            }
        }
        Debug.LogErrorFormat("{0}:{1}", tag, argsToStr);
    }

    public static void LogWarn(string tag, params object[] args)
    {
        // Same joining as LogError, but the result goes to the warning log.
        string argsToStr = string.Empty;
        foreach (var item in args)
        {
            if (argsToStr == string.Empty)
            {
                argsToStr += item.ToString();
            }
            else
            {
                argsToStr += ("," + item.ToString());
            }
        }
        Debug.LogWarningFormat("{0}:{1}", tag, argsToStr);
    }

    public static void Log(string tag, params object[] args)
    {
        // Same joining as LogError, but the result goes to the plain info log.
        string argsToStr = string.Empty;
        foreach (var item in args)
        {
            if (argsToStr == string.Empty)
            {
                argsToStr += item.ToString();
            }
            else
            {
                argsToStr += ("," + item.ToString());
            }
        }
        Debug.LogFormat("{0}:{1}", tag, argsToStr);
    }
}

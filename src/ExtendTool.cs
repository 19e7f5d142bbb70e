/*
 * Small extension helpers for looking up Button and Text components, wiring clicks, adding a
 * component only when absent, and reading a dictionary without throwing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class ExtendTool
{
    public static Button GetButton(this Transform transform)
    {
        return transform.GetComponent<Button>();
    }

    public static void AddListener(this Button btn, UnityAction action)
    {
        btn.onClick.AddListener(action);
    }

    public static Text GetText(this Transform transform)
    {
        return transform.GetComponent<Text>(); 
    }

    public static void SetText(this Text text, string s)
    {
        text.text = s;
    }

    /// <summary>
    /// Returns the existing component or adds one, so the UI bases reuse a single CanvasGroup
    /// across repeated enter and exit calls.
    /// </summary>
    public static T AddMissingComponent<T>(this GameObject obj) where T : Component
    {
        T component = obj.GetComponent<T>();
        if (component == null)
        {
            component = obj.AddComponent<T>();
        }
        return component;
    }

    /// <summary>
    /// A missing key returns default(Tvalue), i.e. null or 0, instead of throwing, so callers
    /// cannot tell a missing key from a stored default.
    /// </summary>
    public static Tvalue GetValue<Tkey, Tvalue>(this Dictionary<Tkey, Tvalue> dic, Tkey key)
    {
        Tvalue value = default(Tvalue);
        dic.TryGetValue(key, out value);
        return value;
    }
}

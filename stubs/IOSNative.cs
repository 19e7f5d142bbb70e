/*
 * Stand-in for the game's iOS native side (Pangle ads, TalkingData, keychain) that AdsIOS and
 * NativeBridge call. Each call logs a line with Debug.Log; splash, full-screen and reward ads close
 * at once and call onClose. The keychain UUID is made once, kept in a file and answered by
 * UnitySendMessage.
 */
using System;
using System.IO;
using UnityEngine;

public static class IOSNative
{
    /// <summary>The keychain file; null means PlayerPrefs.path with the extension .keychain.</summary>
    public static string keychainPath;

    static string KeychainFile { get { return keychainPath ?? Path.ChangeExtension(PlayerPrefs.path, ".keychain"); } }

    public static void InitAds(string appId) { Debug.Log("IOSNative.InitAds " + appId); }

    public static void ShowSplash(Action onClose)
    {
        Debug.Log("IOSNative.ShowSplash");
        onClose?.Invoke();
    }

    public static void ShowBanner() { Debug.Log("IOSNative.ShowBanner"); }

    public static void ShowInterstitial() { Debug.Log("IOSNative.ShowInterstitial"); }

    public static void ShowFullScreen(Action onClose)
    {
        Debug.Log("IOSNative.ShowFullScreen");
        onClose?.Invoke();
    }

    public static void ShowReward(Action onClose)
    {
        Debug.Log("IOSNative.ShowReward");
        onClose?.Invoke();
    }

    public static void TDInit() { Debug.Log("IOSNative.TDInit"); }

    public static void TDSetProfile(string userId) { Debug.Log("IOSNative.TDSetProfile " + userId); }

    /// <summary>Answers at once: GameObject.Find(gameObjectName).SendMessage(callbackMethod, uuid).</summary>
    public static void GetUUIDInKeychain(string gameObjectName, string callbackMethod)
    {
        string file = KeychainFile, uuid = File.Exists(file) ? File.ReadAllText(file).Trim() : "";
        if (uuid.Length == 0)
        {
            uuid = Guid.NewGuid().ToString("D").ToUpperInvariant();
            File.WriteAllText(file, uuid);
        }
        Debug.Log("IOSNative.GetUUIDInKeychain " + uuid);
        GameObject.Find(gameObjectName)?.SendMessage(callbackMethod, uuid);
    }
}

/*
 * Waits on the startup scene, then loads MainScene and pushes MainView once loading completes,
 * with the path chosen by the configured ads platform. On Android and StarkAd it first waits _time
 * seconds. StarkAd also reports a home event after the view is pushed. Any platform not listed
 * loads at once, and Load gives the same load-and-push with no delay or platform check.
 */
using System.Collections;
using UnityEngine;

public class InitScene : MonoBehaviour
{
    private readonly float _time = 2f;

    IEnumerator Start()
    {
        if (MonoSingleton<AdsMgr>.Ins.m_AdsPlatform == AdsPlatform.Android)
        {
            yield return new WaitForSeconds(_time);
            Singleton<SceneMgr>.Ins.LoadScene(SceneName.MainScene, () =>
            {
                Singleton<UIMgr>.Ins.PushStack(E_UIName.MainView);
            });
        }
        else if (MonoSingleton<AdsMgr>.Ins.m_AdsPlatform == AdsPlatform.IOS)
        {
        }
        else if (MonoSingleton<AdsMgr>.Ins.m_AdsPlatform == AdsPlatform.StarkAd)
        {
            yield return new WaitForSeconds(_time);
            Singleton<SceneMgr>.Ins.LoadScene(SceneName.MainScene, () =>
            {
                Singleton<UIMgr>.Ins.PushStack(E_UIName.MainView);
                MonoSingleton<AdsMgr>.Ins.m_AdsStarkAd.ReportEventIntoHome();
            });
        }
        else
        {
            Singleton<SceneMgr>.Ins.LoadScene(SceneName.MainScene, () =>
            {
                Singleton<UIMgr>.Ins.PushStack(E_UIName.MainView);
            });
        }
    }

    public void Load()
    {
        Singleton<SceneMgr>.Ins.LoadScene(SceneName.MainScene, () =>
        {
            Singleton<UIMgr>.Ins.PushStack(E_UIName.MainView);
        });
    }
}

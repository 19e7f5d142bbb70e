/*
 * Loads scenes by SceneName and runs a one-shot callback when the target scene finishes loading.
 * The async path first opens the LoadScene scene, and GetAsyncOperation then starts loading the
 * stored target.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class SceneMgr : Singleton<SceneMgr>
{
    private SceneName _nextSceneName;
    private UnityAction _loadCmpUnityAction;
    private readonly bool isDebug;
    protected SceneMgr()
    {
        // Subscribed once, when the singleton is first constructed through Ins.
        SceneManager.sceneLoaded += OnLoadCmp;
    }

    public void LoadScene(SceneName name, UnityAction onCmp = null)
    {
        _nextSceneName = name;
        _loadCmpUnityAction = onCmp;
        // The target and callback are stored before loading so that OnLoadCmp can match and run
        // them.
        SceneManager.LoadScene(name.ToString(), LoadSceneMode.Single);
    }

    public void LoadSceneAsync(SceneName name, UnityAction onCmp = null)
    {
        _nextSceneName = name;
        _loadCmpUnityAction = onCmp;
        //先加载LoadScene
        SceneManager.LoadScene(SceneName.LoadScene.ToString(), LoadSceneMode.Single);
    }

    public AsyncOperation GetAsyncOperation()
    {
        // Each call starts a new load of the stored target, so it should be called once per
        // LoadSceneAsync.
        return SceneManager.LoadSceneAsync(_nextSceneName.ToString(), LoadSceneMode.Single);
    }

    private void OnLoadCmp(Scene scene, LoadSceneMode mode)
    {
        // The intermediate LoadScene is ignored, so the callback waits for the real target.
        if (scene.name == SceneName.LoadScene.ToString())
        {

        }
        else
        {
            if (isDebug)
            {
                Debug.LogFormat("Loaded SceneName:{0} --- SceneMode:{1}", scene.name, mode);
            }
            if (_loadCmpUnityAction != null)
            {
                // The callback runs once and is then cleared, so reloads without a new callback
                // run nothing.
                _loadCmpUnityAction();
                _loadCmpUnityAction = null;
            }
        }
    }
}

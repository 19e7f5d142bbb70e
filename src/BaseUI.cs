/*
 * Abstract base for every screen and popup: it holds a serialized UIInfo and four callbacks that
 * subclasses invoke when their enter, exit, pause or resume transitions finish.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public abstract class BaseUI : MonoBehaviour
{
    [SerializeField]
    public UIInfo m_Info;

    protected BaseUI()
    {
        m_Info = new UIInfo();
    }

    protected UnityAction onEnterCallBack;
    protected UnityAction onExitCallBack;
    protected UnityAction onPauseCallBack;
    protected UnityAction onResumeCallBack;

    public abstract void OnEnter();
    public abstract void OnExit();
    public abstract void OnPause();
    public abstract void OnResume();
}

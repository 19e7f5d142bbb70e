/*
 * Shows toasts by pulling ToastItem instances from a shared object pool under one key, configuring
 * them and placing them on top of this view. The pool is created once on Awake and cleared when
 * the view is destroyed.
 */
using UnityEngine;

public class ToastView : BaseUI
{
    [SerializeField]
    private GameObject toastItem;
    private readonly string key = "ToastItem";
    private bool isInitialized;

    private void Awake()
    {
        Initialized();
    }

    private void OnDestroy()
    {
        if (Singleton<ObjectPool>.Ins != null)
        {
            Singleton<ObjectPool>.Ins.Clear(key);
        }
    }

    private void Initialized()
    {
        if (isInitialized)
        {
            return;
        }

        isInitialized = true;

        // Falls back to the Resources prefab when none is assigned in the inspector.
        if (!toastItem)
        {
            toastItem = Resources.Load<GameObject>("Prefabs/UI/ToastItem");
        }
        Singleton<ObjectPool>.Ins.CreatPool(key, toastItem);
    }

    /// <summary>
    /// A call with only a message binds to this overload rather than the one with defaults, so it
    /// gets y 100, not 0.
    /// </summary>
    public void Show(string msg)
    {
        var obj = Singleton<ObjectPool>.Ins.GetObject(key, transform).GetComponent<ToastItem>();
        obj.SetValue(msg);
        obj.SetBlock(false);
        obj.SetDelay(0.75f);
        obj.SetPosY(100f);
        obj.transform.SetParent(transform);
        obj.transform.SetAsLastSibling();
        obj.Show();
    }

    public void Show(string msg, float posY = 0, float delay = 0.75f, bool isBlockRaycast = false)
    {
        var obj = Singleton<ObjectPool>.Ins.GetObject(key, transform).GetComponent<ToastItem>();
        obj.SetValue(msg);
        obj.SetBlock(isBlockRaycast);
        obj.SetDelay(delay);
        obj.SetPosY(posY);
        obj.transform.SetParent(transform);
        obj.transform.SetAsLastSibling();
        obj.Show();
    }

    public override void OnEnter()
    {
    }

    public override void OnExit()
    {
    }

    public override void OnPause()
    {
    }

    public override void OnResume()
    {
    }
}

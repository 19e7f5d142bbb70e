/*
 * Lazily found or created MonoBehaviour singleton that persists across scene loads. Awake lets the
 * first instance claim the shared reference and destroys later duplicates.
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    protected MonoSingleton()
    { }

    private static T _ins;
    public static T Ins
    {
        get
        {
            if (_ins == null)
            {
                // Prefers an instance already in the scene. If more than one exists, an error is
                // logged and whichever was found first is returned.
                _ins = FindObjectOfType<T>();
                if (FindObjectsOfType<T>().Length > 1)
                {
                    Debug.LogErrorFormat("{0}{1}", "More tran 1 ! type: ", typeof(T).Name);
                    return _ins;
                }
                if (_ins == null)
                {
                    GameObject obj = new GameObject(typeof(T).Name);
                    // AddComponent runs Awake before this assignment. Awake sees the reference
                    // still null, claims the instance and marks it persistent.
                    _ins = obj.AddComponent<T>();
                    DontDestroyOnLoad(obj);
                }
            }
            return _ins;
        }
    }

    protected virtual void Awake()
    {
        if (_ins == null)
        {
            _ins = this as T;
            gameObject.name = typeof(T).Name;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // A later duplicate destroys its whole GameObject immediately, including any other
            // components on it.
            if (gameObject != null)
            {
                DestroyImmediate(gameObject);
            }
        }
    }

    protected virtual void OnDestroy()
    {
        // Only the claimed instance clears the shared reference, not a duplicate removed in Awake,
        // so the next Ins access searches the scene again.
        if (_ins == this)
        {
            _ins = null;
        }
    }
}

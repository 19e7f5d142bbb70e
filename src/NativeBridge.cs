/*
 * Delivers a UUID string to a stored one-shot callback, clearing it after the first call so later
 * results are ignored.
 */
using UnityEngine;
using UnityEngine.Events;

public class NativeBridge : MonoSingleton<NativeBridge>
{
    UnityAction<string> getUUIDAction;

    public void GetUUIDInKeychain(UnityAction<string> cb = null)
    {
        // The native side answers through GetUUIDCallBack on this object.
        getUUIDAction = cb;
        IOSNative.GetUUIDInKeychain(gameObject.name, "GetUUIDCallBack");
    }

    protected void GetUUIDCallBack(string uuid)
    {
        if (getUUIDAction != null)
        {
            getUUIDAction(uuid);
            getUUIDAction = null;
        }
    }
}

/*
 * Coroutine wrappers for GET and POST web requests. They must be started with StartCoroutine, and
 * the response body text reaches the callback only on success.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;

public class HttpsMgr : MonoSingleton<HttpsMgr>
{
    protected HttpsMgr()
    { }

    /// <summary>
    /// On failure the error is only logged and cb is never invoked, so callers waiting on cb get no
    /// signal.
    /// </summary>
    public IEnumerator GetRequest(string url, UnityAction<string> cb = null)
    {
        // The using block disposes the request after the callback returns, so the result string
        // must be used or copied inside cb.
        using (UnityWebRequest webRequest = UnityWebRequest.Get(url))
        {
            yield return webRequest.SendWebRequest();

            if (!string.IsNullOrEmpty(webRequest.error))
            {
                Debug.LogError(webRequest.error);
            }
            else
            {
                string result = webRequest.downloadHandler.text;
                if (cb != null)
                {
                    cb(result);
                }
            }
        }
    }

    public IEnumerator PostRequest(string url, WWWForm form, UnityAction<string> cb = null)
    {
        // The form fields are encoded by UnityWebRequest.Post. Success and failure are handled the
        // same way as in GetRequest.
        using (UnityWebRequest webRequest = UnityWebRequest.Post(url, form))
        {
            yield return webRequest.SendWebRequest();

            if (!string.IsNullOrEmpty(webRequest.error))
            {
                Debug.LogError(webRequest.error);
            }
            else
            {
                string result = webRequest.downloadHandler.text;
                if (cb != null)
                {
                    cb(result);
                }
            }
        }
    }
}

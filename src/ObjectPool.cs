/*
 * Pools GameObjects per string key. CreatPool registers a template, GetObject reuses an inactive
 * instance or clones the template, CollectObject deactivates an instance, and Clear destroys the
 * instances.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : Singleton<ObjectPool>
{
    /// <summary>
    /// Every instance created so far for each key, whether active or collected.
    /// </summary>
    public Dictionary<string, List<GameObject>> cachePool;
    /// <summary>
    /// The template cloned for each key.
    /// </summary>
    private Dictionary<string, GameObject> cacheGameObjects;
    
    protected  ObjectPool()
    {
        cachePool = new Dictionary<string, List<GameObject>>();
        cacheGameObjects = new Dictionary<string, GameObject>();
    }

    /// <summary>创建对象池</summary>
    public  void CreatPool(string key,GameObject go)
    {
        // The first registration wins, and later calls with the same key are ignored.
        if (cacheGameObjects.ContainsKey(key))
        {
            return;
        }
        cacheGameObjects.Add(key, go);
    }

    /// <summary>获取对象</summary>
    public  GameObject GetObject(string key, Transform transform = null)
    {
        GameObject go = null;
        // An empty list is made on the first request, even for an unregistered key, so the lookup
        // below never misses.
        if (!cachePool.ContainsKey(key))
        {
            List<GameObject> cachedGameObject = new List<GameObject>();
            cachePool.Add(key, cachedGameObject);
        }

        // Reuses the first inactive instance, which is returned still inactive, so the caller must
        // activate it.
        go = cachePool[key].Find(item => {
            return !item.activeSelf;
        });
        if (go == null)
        {
            if (cacheGameObjects.ContainsKey(key))
            {
                var template = cacheGameObjects[key];
                if (transform == null)
                {
                    go = GameObject.Instantiate(template);
                }
                else
                {
                    // With a parent, worldPositionStays is false, so the clone keeps the
                    // template's local position, rotation and scale.
                    go = GameObject.Instantiate(template, transform, false);
                }
                cachePool[key].Add(go);
            }
            else
            {
                // An unregistered key logs an error and returns null.
                Debug.LogErrorFormat("{0}===>>>{1}", "Init first", key);
            }
        }
        return go;
    }

    /// <summary>回收对象</summary>
    public  void CollectObject(GameObject go)
    {
        // Only deactivates the object. It stays in its list and under its current parent until
        // reused or cleared.
        go.SetActive(false);
    }

    public void Clear()
    {
        // The keys are copied first because Clear(key) removes entries from cachePool during the
        // loop.
        List<string> keys = new List<string>(cachePool.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            Clear(keys[i]);
        }
    }

    public  void Clear(string key)
    {
        if (cachePool.ContainsKey(key))
        {
            for (int i = 0; i < cachePool[key].Count; i++)
            {
                // Skips entries that were already destroyed elsewhere.
                if (cachePool[key][i])
                {
                    GameObject.Destroy(cachePool[key][i]);
                }
            }
            // Templates in cacheGameObjects are kept, so GetObject can clone again after a clear.
            cachePool.Remove(key);
        }
    }
}

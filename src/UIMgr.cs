/*
 * Keeps one cached instance of each UI screen and a stack of open screens. Each screen is built on
 * demand from the prefab under Resources/Prefabs/UI whose name equals the enum name. Pushing
 * pauses the current top screen and enters the new one; popping exits the top screen and resumes
 * the one below. Toasts bypass the stack and are only brought to the front of the canvas.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
[Serializable]
public class UIInfo
{
    public E_UIName m_UIName;
}
public class UIMgr : Singleton<UIMgr>
{
    /// <summary>
    /// One panel per E_UIName, reused by every later push.
    /// </summary>
    Dictionary<E_UIName, BaseUI> cacheDictionary;
    /// <summary>
    /// The top of the stack is the screen in front; the screens below it are paused.
    /// </summary>
    Stack<BaseUI> baseUIStack;
    protected UIMgr()
    {
        cacheDictionary = new Dictionary<E_UIName, BaseUI>();
        baseUIStack = new Stack<BaseUI>();
    }
    /// <summary>
    /// 获取Canvas改变层级
    /// </summary>
    Transform _canvasTransform;
    Transform canvasTransform
    {
        get
        {
            // Unity's null check is also true for a destroyed Canvas, so the lookup runs again
            // once the old one is gone.
            if (!_canvasTransform)
            {
                _canvasTransform = GameObject.Find("Canvas").transform;
            }
            return _canvasTransform;
        }
    }
    /// <summary>
    /// 获取UI界面
    /// </summary>
    /// <param name="UIName"></param>
    /// <returns></returns>
    public BaseUI GetPanel(E_UIName UIName)
    {
        BaseUI baseUI = cacheDictionary.GetValue(UIName);
        // A cached panel whose object was destroyed also compares equal to null, so it is rebuilt
        // here and the stale entry is overwritten below.
        if (baseUI == null)
        {
            GameObject UIPrefab = Array.Find(Resources.LoadAll<GameObject>("Prefabs/UI"), (item) => { return item.name.Equals(UIName.ToString()); });
            GameObject UIObj = GameObject.Instantiate(UIPrefab, canvasTransform, false);
            UIObj.name = UIName.ToString();
            baseUI = UIObj.GetComponent<BaseUI>();
            baseUI.m_Info.m_UIName = UIName;
            if (cacheDictionary.ContainsKey(UIName))
            {
                cacheDictionary[UIName] = baseUI;
            }
            else
            {
                cacheDictionary.Add(UIName, baseUI);
            }
        }
        return baseUI;
    }
    public void PushStack(E_UIName UIName)
    {
        if (baseUIStack.Count > 0)
        {
            //挂起上一个界面
            baseUIStack.Peek().OnPause();
        }
        BaseUI baseUI = GetPanel(UIName);
        baseUIStack.Push(baseUI);
        baseUI.OnEnter();
    }
    public void PopStack()
    {
        if (baseUIStack.Count <= 0)
        {
            Debug.LogErrorFormat("{0}", "UI stack count is equals 0,Please check !");
            return;
        }
        //关闭当前界面
        BaseUI exitBaseUI = baseUIStack.Pop();
        // Exit runs before the screen below resumes.
        exitBaseUI.OnExit();
        //恢复上一个界面
        if (baseUIStack.Count > 0)
        {
            baseUIStack.Peek().OnResume();
        }
    }
    public void ShowToast(string msg)
    {
        Transform toastTran = GetPanel(E_UIName.ToastView).transform;
        toastTran.SetParent(canvasTransform);
        // As the last sibling, the toast draws above every other child of the canvas, stacked
        // screens included.
        toastTran.SetAsLastSibling();
        toastTran.gameObject.SetActive(true);
        toastTran.GetComponent<ToastView>().Show(msg);
    }
    public void ShowToast(string msg,float posY = 0,float delay = 0.75f,bool isBlockRaycast = false)
    {
        Transform toastTran = GetPanel(E_UIName.ToastView).transform;
        toastTran.SetParent(canvasTransform);
        toastTran.SetAsLastSibling();
        toastTran.gameObject.SetActive(true);
        toastTran.GetComponent<ToastView>().Show(msg,posY,delay,isBlockRaycast);
    }
}

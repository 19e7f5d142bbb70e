/*
 * Popup that finds its "Mask" and "Content" children once on Awake. It plays a short scale bounce
 * on enter and exit, and closes only through UIMgr's stack. A click on the mask can close it when
 * isMaskClose is set.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BaseUIPopup : BaseUI
{
    /// <summary>
    /// Only read once, in Initialized, so changing it after Awake has no effect on the mask button.
    /// </summary>
    [SerializeField]
    public bool isMaskClose;//是否点击弹出框的遮罩进行关闭

    private Transform mask;//遮罩
    protected Transform content;//内容

    /// <summary>
    /// Guards Initialized so the child lookup and the mask listener are set up only once.
    /// </summary>
    private bool isInitialized;

    protected virtual void Awake()
    {
        Initialized();
    }

    private void Initialized()
    {
        if (isInitialized)
        {
            return;
        }
        isInitialized = true;

        // Children are looked up only when the fields are still unassigned. OnEnter and OnExit
        // scale content, so a popup without a "Content" child throws there.
        if (!mask)
        {
            mask = transform.Find("Mask");
        }
        if (!content)
        {
            content = transform.Find("Content");
        }

        if (mask && isMaskClose)
        {
            // The transition is set to None so the mask gets no tint when clicked, and the
            // existing Button is reused if one is already there.
            mask.gameObject.AddMissingComponent<Button>().transition = Selectable.Transition.None;
            mask.GetComponent<Button>().AddListener(() =>
            {
                CloseView();
            });
        }
    }

    protected void CloseView()
    {
        //关闭View必须通过该接口：保证逻辑通过UIMgr处理
        Singleton<UIMgr>.Ins.PopStack();
    }

    /// <summary>
    /// Content snaps to scale 1, grows to 1.1 in 0.1 s, then returns to 1 in 0.1 s. The enter
    /// callback fires only after the second tween, about 0.2 s in total.
    /// </summary>
    public override void OnEnter()
    {
        var cg = gameObject.AddMissingComponent<CanvasGroup>();
        cg.alpha = 1;
        cg.blocksRaycasts = true;
        cg.interactable = true;
        gameObject.SetActive(true);
        float t1 = 0.1f, t2 = 0.1f;
        content.localScale = Vector3.one;
        content.DOScale(1.1f, t1).SetEase(Ease.InOutBack).OnComplete(() =>
        {
            content.DOScale(1, t2).SetEase(Ease.InOutBack).OnComplete(() =>
            {
                if (this.onEnterCallBack != null)
                {
                    this.onEnterCallBack();
                }
            });
        });
    }

    public override void OnExit()
    {
        var cg = gameObject.AddMissingComponent<CanvasGroup>();
        cg.alpha = 1;
        cg.blocksRaycasts = true;
        // While the bounce plays, the popup still blocks raycasts to whatever is behind it, but
        // its own controls are not interactable.
        cg.interactable = false;
        float t1 = 0.1f, t2 = 0.1f;
        content.DOScale(1.1f, t1).SetEase(Ease.InOutBack).OnComplete(() =>
        {
            content.DOScale(1, t2).SetEase(Ease.InOutBack).OnComplete(() =>
            {
                // After the same 0.2 s bounce, the popup is hidden, stops blocking input, runs the
                // exit callback and is deactivated last.
                cg.alpha = 0;
                cg.blocksRaycasts = false;
                cg.interactable = false;
                if (this.onExitCallBack != null)
                {
                    this.onExitCallBack();
                }
                gameObject.SetActive(false);
            });
        });
    }

    public override void OnPause()
    {
    }

    public override void OnResume()
    {
    }
}

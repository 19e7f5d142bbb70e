/*
 * Full-screen module that fades a CanvasGroup in or out over 0.2 seconds with DOTween. The enter
 * and exit callbacks fire only after the fade completes, and pause and resume do nothing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BaseUIModule : BaseUI
{
    public override void OnEnter()
    {
        var cg = gameObject.AddMissingComponent<CanvasGroup>();
        // Alpha starts at 0 before the object is activated, so the fade begins from fully
        // transparent instead of flashing at full opacity.
        cg.alpha = 0;
        cg.blocksRaycasts = true;
        cg.interactable = true;
        gameObject.SetActive(true);
        cg.DOFade(1, 0.2f).OnComplete(() =>
        {
            cg.blocksRaycasts = true;
            cg.interactable = true;
            if (this.onEnterCallBack != null)
            {
                this.onEnterCallBack();
            }
        });
    }

    public override void OnExit()
    {
        var cg = gameObject.AddMissingComponent<CanvasGroup>();
        cg.DOFade(0, 0.2f).OnComplete(() =>
        {
            cg.blocksRaycasts = false;
            cg.interactable = false;
            if (this.onExitCallBack != null)
            {
                this.onExitCallBack();
            }
            // Deactivation comes after the exit callback, so the callback still runs on an active
            // object.
            gameObject.SetActive(false);
        });
    }

    public override void OnPause()
    {
    }

    public override void OnResume()
    {
    }
}

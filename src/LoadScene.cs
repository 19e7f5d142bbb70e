/*
 * Drives a loading screen: after a short pause it takes the pending async scene load from SceneMgr
 * and holds scene activation. Each frame it fills a bar and percent text with random fake
 * progress, until both the real load and the fake bar are done.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LoadScene : MonoBehaviour
{
    [SerializeField]
    private Transform progTran;
    [SerializeField]
    private Text progText;
    private float progress;

    private void Awake()
    {
        progTran.GetComponent<Image>().fillAmount = 0;
        progText.text = string.Format("{0}{1}", 0.ToString("f2"), "%");
    }

    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.5f);
        var operation = Singleton<SceneMgr>.Ins.GetAsyncOperation();
        operation.allowSceneActivation = false; //不允许自动跳场景
        while (!operation.isDone)
        {
            VirtualProgress();
            // Unity holds progress at 0.9 while activation is off, so 0.9 means the load itself is
            // finished.
            if (operation.progress >= 0.9f && progress >= 1f)
            {
                yield return new WaitForSeconds(0.5f);

                operation.allowSceneActivation = true; //允许跳转场景
            }

            yield return null;
        }
    }

    private void VirtualProgress()
    {
        // Adds 0 to 0.1 each frame, so the bar fills in about twenty frames on average; for
        // example 0.95 plus 0.08 clamps to 1, shown as 100.00%.
        progress = Mathf.Clamp(progress + Random.Range(0f, 0.1f), 0, 1f);

        progText.text = string.Format("{0}{1}", (progress * 100).ToString("f2"), "%");
        progTran.GetComponent<Image>().fillAmount = progress;
    }
}

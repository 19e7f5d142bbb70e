/*
 * One toast message: callers set its text, position, delay and raycast blocking. Show then applies
 * them, brings the item to the front, activates it and hides it after the delay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ToastItem : MonoBehaviour
{
    private Transform block;
    private Transform bk;
    private string msg = string.Empty;
    private Text text;
    private bool isBlock;

    private float delay = 0.75f;
    private float posY = 100f;

    public void SetBlock(bool value)
    {
        isBlock = value;
    }

    public void SetDelay(float value)
    {
        delay = value;
    }

    public void SetPosY(float value)
    {
        posY = value;
    }

    public void SetValue(string value)
    {
        msg = value;
    }

    /// <summary>
    /// Setters must run before Show, which reads the fields once; child transforms are looked up by
    /// name on first use and then cached.
    /// </summary>
    public void Show()
    {
        if (!block)
        {
            block = transform.Find("Block");
        }

        if (!text)
        {
            text = transform.Find("Text").GetText();
        }

        if (!bk)
        {
            bk = transform.Find("Bk");
        }

        text.SetText(msg);
        text.transform.localPosition = new Vector2(0, posY);
        bk.transform.localPosition = text.transform.localPosition;
        block.gameObject.SetActive(isBlock);
        transform.SetAsLastSibling();
        // Activated before Hide because Unity cannot start a coroutine on an inactive object.
        gameObject.SetActive(true);
        Hide();
    }

    public void Hide()
    {
        StartCoroutine(HideDelay());
    }

    public IEnumerator HideDelay()
    {
        yield return new WaitForSeconds(delay);
        gameObject.SetActive(false);
    }
}

/*
 * Plays the click sound on every press and locks the button for limitTime seconds, which blocks
 * rapid repeat clicks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Button))]
public class BtnCtr : MonoBehaviour
{
    [SerializeField]
    private float limitTime = 0.5f;
    private Button button;
    private void Awake()
    {
        button = GetComponent<Button>();
        button.AddListener(() =>
        {
            MonoSingleton<SoundMgr>.Ins.PlayEffect(E_EffectClip.Click, false);
            button.interactable = false;
            // StartCoroutine cannot start on an inactive object, so a button hidden by its own
            // click stays locked until OnEnable.
            if (gameObject.activeInHierarchy)
                StartCoroutine("IReset");
        });
    }

    private void OnEnable()
    {
        // Re-enables the button in case it was deactivated before IReset could unlock it.
        if(button)
            button.interactable = true;
    }

    IEnumerator IReset()
    {
        yield return new WaitForSeconds(limitTime);
        button.interactable = true;
    }
}

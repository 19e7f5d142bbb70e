/*
 * The boy is released to fall when drawing ends. When he reaches a Trans trigger, Lv14Player calls
 * OnVicEvent here. That handler lights both TransLight objects, pins the boy as a static body at a
 * fixed tilted pose, and tweens him slightly left. When the tween completes, it sets isGameEnd,
 * swaps the Player's Angry child for Vic, and raises victory after a half-second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv14 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();

            transform.Find("PlayerBoy").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }

        IEnumerator vic()
        {
            yield return new WaitForSeconds(0.5f);
            EventMgr.Ins.ExecuteEvent(E_EventType.ON_VIC);
        }

        public override void OnVicEvent()
        {
            base.OnVicEvent();

            transform.Find("TransLight1").gameObject.SetActive(true);
            transform.Find("TransLight2").gameObject.SetActive(true);

            Transform target = transform.Find("PlayerBoy");
            target.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
            target.position = new Vector3(1.5f, -0.29f, 0);
            target.eulerAngles = new Vector3(0, 0, -8);
            // The tween moves x from 1.5 to 1.4 over 0.5 seconds.
            target.DOMoveX(1.4f, 0.5f).OnComplete(() => {
                // This check lets the completion steps run at most once, even if the tween is
                // started more than once.
                if (isGameEnd) return;
                isGameEnd = true;
                transform.Find("Player/Vic").gameObject.SetActive(true);
                transform.Find("Player/Angry").gameObject.SetActive(false);

                StartCoroutine(vic());
            });
        }
    }
}

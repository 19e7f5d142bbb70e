/*
 * Level 40 pulses the Circle child in an endless tween until drawing ends. It then pops the circle
 * larger, swaps Enermy for EnermyPush, and lets physics push the circle right. Failure runs player
 * death and raises the fail event.
 */
using DG.Tweening;
using UnityEngine;

namespace Mode_1
{
    /// <summary>
    /// 玩法1，关卡40
    /// </summary>
    public class Lv40 : LvBase
    {
        private Transform circle;
        private Sequence sequence;
        private void Start()
        {
            circle = transform.Find("Circle");
            // Each loop grows to 1.2 times size over 0.2 s and shrinks back over 0.2 s;
            // SetLoops(-1) repeats it without end, so OnDestroy must kill it.
            sequence = DOTween.Sequence();
            sequence.Append(circle.DOScale(Vector3.one * 1.2f, 0.2f));
            sequence.Append(circle.DOScale(Vector3.one, 0.2f));
            sequence.SetLoops(-1);
        }

        private void OnDestroy()
        {
            sequence.Kill();
        }


        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            sequence.Pause();
            // The swap and the push wait until the 0.1 s scale-up to 1.5 finishes; the pulse loop
            // is paused first so it does not fight this tween.
            circle.DOScale(Vector3.one * 1.5f, 0.1f).OnComplete(() => {
                transform.Find("Enermy").gameObject.SetActive(false);
                transform.Find("EnermyPush").gameObject.SetActive(true);
                circle.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                circle.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 200, ForceMode2D.Force);
            });
        }

        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

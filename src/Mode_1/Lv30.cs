/*
 * Once drawing ends, drops the Bottle under physics. OnFailEvent, which Lv30Player calls, adds
 * OnPlayerDie and an ON_FAIL event to the base handling.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv30 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();


            this.transform.Find("Bottle").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

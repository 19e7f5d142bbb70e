/*
 * When drawing ends, the Hammer's body turns dynamic so physics moves it. Failure runs player
 * death and raises the fail event.
 */
using UnityEngine;

namespace Mode_1
{
    /// <summary>
    /// 玩法1，关卡46
    /// </summary>
    public class Lv46 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("Hammer").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

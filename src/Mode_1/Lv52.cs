using UnityEngine;

namespace Mode_1
{
    /// <summary>
    /// 玩法1，关卡52
    /// </summary>
    public class Lv52 : LvBase
    {
        /// <summary>
        /// When drawing ends, the Sword turns dynamic and moves under physics. Failure runs player
        /// death and raises the fail event.
        /// </summary>
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("Sword").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

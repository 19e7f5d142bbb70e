/*
 * When drawing ends, the Bullet under Enermy becomes dynamic and gets a rightward force of 10.
 * Failure runs player death and raises the fail event.
 */
using UnityEngine;

namespace Mode_1
{
    /// <summary>
    /// 玩法1，关卡42
    /// </summary>
    public class Lv42 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("Enermy/Bullet").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            transform.Find("Enermy/Bullet").GetComponent<Rigidbody2D>().AddForce(Vector2.right * 10, ForceMode2D.Force);
        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

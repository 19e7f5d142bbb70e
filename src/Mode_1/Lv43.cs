/*
 * When drawing ends, the standing enemy is hidden and the hitting enemy is shown and made dynamic.
 * Its velocity is set directly to 10 units per second leftward, not applied as a force. Failure
 * runs player death and raises the fail event.
 */
using UnityEngine;

namespace Mode_1
{
    /// <summary>
    /// 玩法1，关卡43
    /// </summary>
    public class Lv43 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("Enermy/EnermyStand").gameObject.SetActive(false);
            transform.Find("Enermy/EnermyHit").gameObject.SetActive(true);
            transform.Find("Enermy/EnermyHit").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            transform.Find("Enermy/EnermyHit").GetComponent<Rigidbody2D>().velocity = Vector2.left * 10;
        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

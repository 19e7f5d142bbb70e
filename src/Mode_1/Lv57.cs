/*
 * Level controller that drops Sword under physics when drawing ends; on failure it plays the
 * player's death effect and raises ON_FAIL.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv57 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("Sword").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }

        public override void OnFailEvent()
        {
            base.OnFailEvent();
            base.OnPlayerDie();
            Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

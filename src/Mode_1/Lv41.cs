/*
 * When drawing ends, Level 41 drops the Sword by making its body dynamic. On failure it runs
 * player death, hides the PlayerB and PlayerG children, and raises the fail event.
 */
using UnityEngine;

namespace Mode_1
{
    /// <summary>
    /// 玩法1，关卡41
    /// </summary>
    public class Lv41 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("Sword").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            transform.Find("PlayerB").gameObject.SetActive(false);
            transform.Find("PlayerG").gameObject.SetActive(false);
            EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

/*
 * When drawing ends, both bullets are launched through Lv54Bullet.OnChange. Failure runs player
 * death and raises the fail event.
 */
using UnityEngine;

namespace Mode_1
{
    /// <summary>
    /// 玩法1，关卡54
    /// </summary>
    public class Lv54 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("Bullet1").GetComponent<Lv54Bullet>().OnChange();
            transform.Find("Bullet2").GetComponent<Lv54Bullet>().OnChange();
        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

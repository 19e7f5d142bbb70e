/*
 * When drawing ends, each child of Sword fires itself along its own facing through
 * Lv48Sword.AddForce. Failure runs player death and raises the fail event.
 */
using UnityEngine;

namespace Mode_1
{
    /// <summary>
    /// 玩法1，关卡48
    /// </summary>
    public class Lv48 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            Transform sword = transform.Find("Sword");
            for (int idx = 0; idx < sword.childCount; idx++)
            {
                sword.GetChild(idx).GetComponent<Lv48Sword>().AddForce();
            }
        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    
    }
}

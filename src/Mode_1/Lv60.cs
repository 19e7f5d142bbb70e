/*
 * Level controller that turns the collision callbacks into results: a failure shows the death
 * effect and raises ON_FAIL, and a win raises ON_VIC.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv60 : LvBase
    {
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            base.OnPlayerDie();
            Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }

        public override void OnVicEvent()
        {
            base.OnVicEvent();
            Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_VIC);
        }
    }
}

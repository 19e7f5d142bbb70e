/*
 * Once drawing ends, launches Sword1, Sword2 and Sword3 through Lv31Sword.AddForce. OnFailEvent,
 * called by Lv31Player, adds OnPlayerDie and an ON_FAIL event to the base handling.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv31 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();

            this.transform.Find("Sword1").GetComponent<Lv31Sword>().AddForce();
            this.transform.Find("Sword2").GetComponent<Lv31Sword>().AddForce();
            this.transform.Find("Sword3").GetComponent<Lv31Sword>().AddForce();

        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

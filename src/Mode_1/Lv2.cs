/*
 * When drawing ends, the Light falls as a dynamic body. On victory, the player and the light are
 * hidden, and PlayerVic is shown and scaled to full size over 0.3 seconds. OnVicEvent raises the
 * ON_VIC event itself.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv2 : LvBase
    { 
        public override void OnVicEvent()
        {
            base.OnVicEvent();
            transform.Find("Player").gameObject.SetActive(false);
            transform.Find("Light").gameObject.SetActive(false);

            Transform target = transform.Find("PlayerVic");
            target.gameObject.SetActive(true);
            target.DOScale(Vector3.one, 0.3f);

            EventMgr.Ins.ExecuteEvent(E_EventType.ON_VIC);
        }

        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("Light").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
    }
}

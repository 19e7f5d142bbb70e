/*
 * Once drawing ends, fires the Bullet under Enermy: it becomes dynamic and gets force 10 along its
 * rotated right direction. OnFailEvent adds OnPlayerDie and ON_FAIL to the base handling.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv39 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();

            Transform b1 = this.transform.Find("Enermy/Bullet");
          




            // At z = 0 the direction stays (1,0). At z = 90, right turns to (0,1), pointing up.
            Vector3 vec = Quaternion.AngleAxis(b1.eulerAngles.z, Vector3.forward) * Vector2.right;

           


            b1.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

            b1.GetComponent<Rigidbody2D>().AddForce(vec.normalized * 10f, ForceMode2D.Force);

        }

        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

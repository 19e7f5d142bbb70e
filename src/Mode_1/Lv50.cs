/*
 * When drawing ends, Bullet1 and Bullet2 each turn dynamic and get a force of 10 along their own
 * facing. Failure runs player death and raises the fail event.
 */
using UnityEngine;

namespace Mode_1
{
    /// <summary>
    /// 玩法1，关卡50
    /// </summary>
    public class Lv50 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            Transform bullet1 = transform.Find("Bullet1");
            Transform bullet2 = transform.Find("Bullet2");
            // Each direction is Vector2.right rotated by the bullet's z angle: a bullet at 180
            // degrees is pushed toward (-1, 0), one at 90 degrees toward (0, 1).
            Vector3 worldDir1 = Quaternion.AngleAxis(bullet1.eulerAngles.z, Vector3.forward) * Vector2.right;
            Vector3 worldDir2 = Quaternion.AngleAxis(bullet2.eulerAngles.z, Vector3.forward) * Vector2.right;
            bullet1.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            bullet1.GetComponent<Rigidbody2D>().AddForce(worldDir1.normalized * 10, ForceMode2D.Force);

            bullet2.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            bullet2.GetComponent<Rigidbody2D>().AddForce(worldDir2.normalized * 10, ForceMode2D.Force);

        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

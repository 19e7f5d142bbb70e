/*
 * Level controller that launches Boom when drawing ends. On failure it shows the player's death
 * effect and raises ON_FAIL.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv58 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("Boom").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            // Vector2.up turned 10 degrees about z becomes about (-0.174, 0.985), so times 150 the
            // push is roughly (-26, 148): mostly up and slightly left.
            transform.Find("Boom").GetComponent<Rigidbody2D>().AddForce((Quaternion.AngleAxis(10, Vector3.forward) * Vector2.up)*150,ForceMode2D.Force);
        }
        
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            base.OnPlayerDie();
            Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

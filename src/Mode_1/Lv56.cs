/*
 * Level controller: once drawing finishes it gives Player, Enermy, Floor and Bullet dynamic
 * physics and pushes Bullet left. On failure it shows the player's death effect and raises
 * ON_FAIL. Lv56Player sets isGameEnd before it calls OnFailEvent, so the failure path runs only
 * once.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv56 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("Player").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            transform.Find("Enermy").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            transform.Find("Floor").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            transform.Find("Bullet").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            // This is a single force call with ForceMode2D.Force, so it is applied over one
            // physics step rather than as an impulse.
            transform.Find("Bullet").GetComponent<Rigidbody2D>().AddForce(Vector2.left*10,ForceMode2D.Force);
        }

        public override void OnFailEvent()
        {
            base.OnFailEvent();
            base.OnPlayerDie();
            Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

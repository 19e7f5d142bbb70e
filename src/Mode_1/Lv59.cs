/*
 * Level controller that, when drawing ends, swaps the fire resting on the obstacle for a separate
 * Fire object and throws it. On failure it shows the player's death effect and raises ON_FAIL.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv59 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            // The path Obstacle/Fire and the plain Fire child are different objects; the first is
            // hidden and the second is shown and moved.
            transform.Find("Obstacle/Fire").gameObject.SetActive(false);
            
            transform.Find("Fire").gameObject.SetActive(true);
            transform.Find("Fire").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            // Vector2.left turned 15 degrees about z is about (-0.966, -0.259), so times 150 the
            // push is roughly (-145, -39): left and a little down.
            transform.Find("Fire").GetComponent<Rigidbody2D>().AddForce((Quaternion.AngleAxis(15, Vector3.forward) * Vector2.left)*150,ForceMode2D.Force);
        }

        public override void OnFailEvent()
        {
            base.OnFailEvent();
            base.OnPlayerDie();
            Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

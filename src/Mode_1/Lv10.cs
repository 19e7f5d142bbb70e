/*
 * After the base draw-end handling, makes the Player and Bottle children dynamic, so physics moves
 * them only once drawing has finished.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv10 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();

            transform.Find("Player").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            transform.Find("Bottle").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
    }
}

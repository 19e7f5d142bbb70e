/*
 * After the base draw-end handling, makes the Apple dynamic, so it falls only after the line is
 * drawn.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv19 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();

            transform.Find("Apple").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
    }
}

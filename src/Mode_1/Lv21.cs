/*
 * After the base draw-end handling, makes the Sawtooth dynamic, so it falls once drawing is done.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv21 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();

            transform.Find("Sawtooth").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
    }
}

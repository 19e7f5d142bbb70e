/*
 * Level controller that lets Tower fall under physics when drawing ends.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv6 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("Tower").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
    }
}

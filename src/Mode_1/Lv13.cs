/*
 * After the base draw-end handling, makes the Player and Snow children dynamic, so both start
 * falling only once the line is drawn.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv13 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();

            transform.Find("Player").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            transform.Find("Snow").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
    }
}

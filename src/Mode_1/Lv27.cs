/*
 * Once drawing ends, lets both the Player and the object named "10T" move under physics by making
 * their bodies dynamic.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv27 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            this.transform.Find("Player").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

            this.transform.Find("10T").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }


    }
}

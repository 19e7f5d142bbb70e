/*
 * Once drawing ends, switches both the Player and the object named "Enermy" to dynamic bodies so
 * they start moving under physics.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv25 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            this.transform.Find("Player").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            this.transform.Find("Enermy").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }


    }
}

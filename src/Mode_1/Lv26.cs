/*
 * Once drawing ends, hands the Balloon to physics, and Lv26Balloon then drives it each frame.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv26 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            this.transform.Find("Balloon").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }


    }
}

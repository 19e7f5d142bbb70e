/*
 * Once drawing ends, drops the Bomb under physics and shows the SOS child under both HomeR and
 * HomeL.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv3 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();

            this.transform.Find("Bomb").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            this.transform.Find("HomeR/SOS").gameObject.SetActive(true);
            this.transform.Find("HomeL/SOS").gameObject.SetActive(true);
        }

    }
}

/*
 * Once drawing ends, lets the Sword fall under physics and gives the drawn line a new material
 * with friction 0.1, so objects slide on it.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv24 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();

            this.transform.Find("Sword").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

            PhysicsMaterial2D mater = new PhysicsMaterial2D();
            mater.friction = 0.1f;
            linesDrawer.currentLine.GetComponent<Rigidbody2D>().sharedMaterial = mater;


        }


    }
}

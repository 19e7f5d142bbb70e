/*
 * Once drawing ends, drops the Stone under physics and pauses its shake through Lv23Stone.OnState.
 * It also gives the drawn line a new material with friction 0.9.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv23 : LvBase
    {
        public PhysicsMaterial2D physicMaterial;
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();

            this.transform.Find("Stone").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            // Stops the shake tween started in Lv23Stone.Start, so the tween no longer moves the
            // stone after it becomes dynamic.
            this.transform.Find("Stone").GetComponent<Lv23Stone>().OnState();



            PhysicsMaterial2D mater = new PhysicsMaterial2D();
            mater.friction = 0.9f;

         

         
            linesDrawer.currentLine.GetComponent<Rigidbody2D>().sharedMaterial = mater;

         
        }


    }
}

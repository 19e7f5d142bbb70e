/*
 * Once drawing ends, drops Dog1 and Dog2 under physics with one shared zero-friction material on
 * their colliders. The drawn line gets a material with friction 1 and a mass of 3. OnFailEvent
 * adds OnPlayerDie and ON_FAIL to the base handling.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv35 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();

            this.transform.Find("Dog1").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            this.transform.Find("Dog2").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

            // Both dogs share this one material instance, so changing it affects both.
            PhysicsMaterial2D mater = new PhysicsMaterial2D();
            mater.friction = 0;

            this.transform.Find("Dog1").GetComponent<Collider2D>().sharedMaterial = mater;
            this.transform.Find("Dog2").GetComponent<Collider2D>().sharedMaterial = mater;

            PhysicsMaterial2D mater1 = new PhysicsMaterial2D();
            mater1.friction = 1;
            // Set on the line's Rigidbody2D, so it applies to the line's attached colliders that
            // have no material of their own.
            linesDrawer.currentLine.GetComponent<Rigidbody2D>().sharedMaterial = mater1;
            linesDrawer.currentLine.GetComponent<Rigidbody2D>().mass = 3;

        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

/*
 * Fails the level when the player collides with an object named "Stone" or "Line". Both branches
 * share the guard on the parent LvBase's isGameEnd, so any hit after the first is ignored.
 */
using UnityEngine;
using DG.Tweening;
using System;

namespace Mode_1
{
    public class Lv23Player : MonoBehaviour
    {

        private void OnCollisionEnter2D(Collision2D collision)
        {

            GameObject Target = collision.gameObject;



            // Looked up on every collision, whatever the other object's name is.
            LvBase ctr = this.GetComponentInParent<LvBase>();

            if (Target.name.Equals("Stone"))
            {
                if (ctr.isGameEnd)
                    return;
                ctr.isGameEnd = true;
                ctr.OnPlayerDie();

                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);

            }
            if (Target.name.Equals("Line"))
            {
                if (ctr.isGameEnd)
                    return;
                ctr.isGameEnd = true;
                ctr.OnPlayerDie();

                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);

            }

        }


    }
}

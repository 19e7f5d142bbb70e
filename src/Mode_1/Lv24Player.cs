/*
 * Fails the level when the player collides with an object named exactly "Sword" or "Line". It
 * calls OnPlayerDie and raises ON_FAIL once, guarded by the parent LvBase's isGameEnd.
 */
using UnityEngine;
using DG.Tweening;
using System;

namespace Mode_1
{
    public class Lv24Player : MonoBehaviour
    {

        private void OnCollisionEnter2D(Collision2D collision)
        {
            LvBase ctr = this.GetComponentInParent<LvBase>();


            GameObject Target = collision.gameObject;


            if (Target.name.Equals("Sword") || Target.name.Equals ("Line"))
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

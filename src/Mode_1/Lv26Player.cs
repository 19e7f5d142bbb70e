/*
 * Fails the level when the player collides with an object named "Line". The parent LvBase is
 * looked up only in that case, and isGameEnd limits the loss to one.
 */
using UnityEngine;
using DG.Tweening;
using System;

namespace Mode_1
{
    public class Lv26Player : MonoBehaviour
    {



        private void OnCollisionEnter2D(Collision2D collision)
        {


            if (collision.gameObject.name.Equals("Line"))
            {
                LvBase ctr = this.GetComponentInParent<LvBase>();
                if (ctr.isGameEnd)
                    return;
                ctr.isGameEnd = true;
                ctr.OnPlayerDie();
                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);


            }

        }


    }
}

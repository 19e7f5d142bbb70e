/*
 * Watches the player for three failure conditions: falling to y -3.25 or lower, colliding with an
 * object named "Shark", or entering a trigger named "Water". Each path checks and then sets the
 * parent LvBase's isGameEnd before calling OnPlayerDie and raising ON_FAIL, so only the first
 * condition reached ends the level.
 */
using UnityEngine;
using DG.Tweening;
using System;

namespace Mode_1
{
    public class Lv22Player : MonoBehaviour
    {
        /// <summary>
        /// Searches the parent hierarchy on every access, and Update reads it every frame.
        /// </summary>
        LvBase baseCtr { get { return this.GetComponentInParent<LvBase>(); } }
        private void Update()
        {
            if (baseCtr.isGameEnd)
                return;
            if (this.transform.position.y <= -3.25f)
            {
                baseCtr.isGameEnd = true;
                baseCtr.OnPlayerDie();
                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);

            }
            


        }


        private void OnCollisionEnter2D(Collision2D collision)
        {

            if (collision.gameObject.name.Equals("Shark"))
            {
                if (baseCtr.isGameEnd)
                    return;
                baseCtr.isGameEnd = true;
                baseCtr.OnPlayerDie();
                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);

            }

        }


        private void OnTriggerEnter2D(Collider2D collision)
        {


            if (collision.gameObject.name.Equals("Water"))
            {
                if (baseCtr.isGameEnd)
                    return;
                baseCtr.isGameEnd = true;
                baseCtr.OnPlayerDie();
                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);

            }
        }


    }
}

/*
 * Breaks a house when an object named "Bomb" or "Line" collides with it. It activates the matching
 * broken sibling, HomeRBreak when isRight is set and HomeLBreak otherwise, and then hides itself.
 * The first break in the level sets isGameEnd and raises ON_FAIL. Later breaks still swap the
 * objects but raise nothing. OnPlayerDie is not called on this path.
 */
using UnityEngine;
using DG.Tweening;
using System;

namespace Mode_1
{
    public class Lv3Home : MonoBehaviour
    {
        /// <summary>
        /// Chooses which broken sibling, HomeRBreak or HomeLBreak, is activated under the shared
        /// parent.
        /// </summary>
        public bool isRight;
        private void OnCollisionEnter2D(Collision2D collision)
        {
            GameObject Target = collision.gameObject;
            LvBase ctr = this.GetComponentInParent<LvBase>();


            if (Target.name.Equals("Bomb"))
            {


                if(isRight)
                {
                    this.transform.parent.Find("HomeRBreak").gameObject.SetActive(true);
                }
                else
                {
                    this.transform.parent.Find("HomeLBreak").gameObject.SetActive(true);
                }

                this.gameObject.SetActive(false);

                if (ctr.isGameEnd)
                    return;
                ctr.isGameEnd = true;

                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
                
            }
            if (Target.name.Equals("Line"))
            {


                if (isRight)
                {
                    this.transform.parent.Find("HomeRBreak").gameObject.SetActive(true);
                }
                else
                {
                    this.transform.parent.Find("HomeLBreak").gameObject.SetActive(true);
                }

                this.gameObject.SetActive(false);

                if (ctr.isGameEnd)
                    return;
                ctr.isGameEnd = true;

                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
            }

        }





    }
}

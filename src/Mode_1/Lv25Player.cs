/*
 * Wins the level when the player touches the object named "Enermy". It sets isGameEnd and raises
 * ON_VIC without calling OnPlayerDie.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv25Player : MonoBehaviour
    {

        private void OnCollisionEnter2D(Collision2D collision)
        {

            LvBase ctr = this.GetComponentInParent<LvBase>();


            if (collision.gameObject.name.Equals("Enermy"))
            {
                // Skipped once a result is already decided.
                if (ctr.isGameEnd)
                    return;
                ctr.isGameEnd = true;
                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_VIC);
               
            }

        }


    }
}

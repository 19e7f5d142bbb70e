/*
 * Ends the level as a loss when an object named "Player" collides with this object. The parent
 * LvBase's isGameEnd flag makes sure the loss fires only once.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv21Sawtooth : MonoBehaviour
    {

        private void OnCollisionEnter2D(Collision2D collision)
        {


            LvBase ctr = this.GetComponentInParent<LvBase>();

            if (collision.gameObject.name.Equals("Player"))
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

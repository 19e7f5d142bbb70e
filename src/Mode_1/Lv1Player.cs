/*
 * Fails the level the first time a Line collides with the player. It sets isGameEnd first, then
 * calls OnPlayerDie and OnFailEvent, and finally raises the fail event. Later contacts return
 * early.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv1Player : MonoBehaviour
    {
        private void OnCollisionEnter2D(Collision2D collision)
        {
            LvBase lvBase = GetComponentInParent<LvBase>();

            if (collision.gameObject.name.Equals("Line"))
            {
                if (lvBase.isGameEnd)
                {
                    return;
                }
                lvBase.isGameEnd = true;
                lvBase.OnPlayerDie();
                lvBase.OnFailEvent();

                EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
            }
        }
    }
}

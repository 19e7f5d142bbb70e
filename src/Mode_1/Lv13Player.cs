/*
 * Fails the level the first time the player collides with an object named Snow. The parent level's
 * isGameEnd flag stops the fail event from being raised again.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv13Player : MonoBehaviour
    {
        private void OnCollisionEnter2D(Collision2D collision)
        {
            LvBase lvBase = GetComponentInParent<LvBase>();

            if (collision.gameObject.name.Equals("Snow"))
            {
                if (lvBase.isGameEnd)
                {
                    return;
                }
                lvBase.isGameEnd = true;

                EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
            }
        }
    }
}

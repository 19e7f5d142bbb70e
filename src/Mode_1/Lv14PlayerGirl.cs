/*
 * Fails the level the first time a drawn Line collides with this object. It reports the player's
 * death, marks the level ended and raises the fail event.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv14PlayerGirl : MonoBehaviour
    {
        private void OnCollisionEnter2D(Collision2D collision)
        {
            if (collision.gameObject.name.Equals("Line"))
            {
                LvBase lvBase = GetComponentInParent<LvBase>();
                if (lvBase.isGameEnd)
                {
                    return;
                }
                lvBase.OnPlayerDie();
                lvBase.isGameEnd = true;
                EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
            }
        }
    }
}

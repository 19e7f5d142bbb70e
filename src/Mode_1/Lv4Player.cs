/*
 * On touching an object named Line, runs player death on each such hit, but raises the fail event
 * only for the first, guarded by isGameEnd.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv4Player : MonoBehaviour
    {
        private void OnCollisionEnter2D(Collision2D collision)
        {
            LvBase lvBase = GetComponentInParent<LvBase>();
            if (collision.gameObject.name.Equals("Line"))
            {
                lvBase.OnPlayerDie();
                if (lvBase.isGameEnd)
                    return;
                lvBase.isGameEnd = true;
                EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
            }
        }
    }
}

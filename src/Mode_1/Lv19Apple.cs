/*
 * Wins the level when the apple collides with an object named Trash2. The first such contact marks
 * the level ended, hides the apple and raises the victory event.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv19Apple : MonoBehaviour
    {
        private void OnCollisionEnter2D(Collision2D collision)
        {
            LvBase lvBase = GetComponentInParent<LvBase>();

            if (collision.gameObject.name.Equals("Trash2"))
            {
                if (lvBase.isGameEnd)
                {
                    return;
                }

                lvBase.isGameEnd = true;
                gameObject.SetActive(false);

                EventMgr.Ins.ExecuteEvent(E_EventType.ON_VIC);
            }
        }
    }
}

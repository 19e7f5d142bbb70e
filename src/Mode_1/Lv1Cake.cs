/*
 * A drawn Line hitting the cake makes it a dynamic body, so it starts to fall. If it then hits the
 * Player while the level is running, it marks the level ended, runs the level's victory handling
 * and raises the victory event.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv1Cake : MonoBehaviour
    {
        private void OnCollisionEnter2D(Collision2D collision)
        {
            LvBase lvBase = GetComponentInParent<LvBase>();

            GameObject target = collision.gameObject;

            if (target.name.Equals("Player"))
            {
                if (lvBase.isGameEnd)
                {
                    return;
                }
                lvBase.isGameEnd = true;
                lvBase.OnVicEvent();
                EventMgr.Ins.ExecuteEvent(E_EventType.ON_VIC);
            }

            if (target.name.Equals("Line"))
            {
                this.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            }
        }
    }
}

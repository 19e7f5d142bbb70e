/*
 * Fails the level when this trigger touches an object named Water. The bottle is hidden on every
 * such contact, but the fail event is raised only while the parent level's isGameEnd is still
 * false.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv10Bottle : MonoBehaviour
    {
        private void OnTriggerEnter2D(Collider2D collision)
        {
            LvBase lvBase = GetComponentInParent<LvBase>();

            if (collision.gameObject.name.Equals("Water"))
            {
                this.gameObject.SetActive(false);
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

/*
 * When this trigger enters an object named Trans while the level is still running, hands control
 * to the level's OnVicEvent. Lv14 sets isGameEnd itself once its tween finishes.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv14Player : MonoBehaviour
    {
        private void OnTriggerEnter2D(Collider2D collision)
        {
            GameObject target = collision.gameObject;
            LvBase lvBase = GetComponentInParent<LvBase>();

            if (target.name.Equals("Trans"))
            {
                if (lvBase.isGameEnd)
                {
                    return;
                }

                lvBase.OnVicEvent();
            }
        }
    }
}

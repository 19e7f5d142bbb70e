/*
 * Calls the parent level's OnVicEvent the first time a Line collides with this object. The private
 * isTrigger flag blocks later calls, separately from the level's isGameEnd.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv18Barrel : MonoBehaviour
    {
        private bool isTrigger;

        private void OnCollisionEnter2D(Collision2D collision)
        {
            GameObject target = collision.gameObject;
            LvBase Lv = GetComponentInParent<LvBase>();

            if (target.name.Equals("Line"))
            {
                if (isTrigger)
                {
                    return;
                }

                isTrigger = true;
                Lv.OnVicEvent();
            }
        }
    }
}

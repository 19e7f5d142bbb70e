/*
 * Reports a level failure when this object hits an object named "Line" or "Moto", through the
 * LvBase on it or a parent.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv45Player : MonoBehaviour
    {
        private void OnCollisionEnter2D(Collision2D collision)
        {
            LvBase lvBase = GetComponentInParent<LvBase>();
            GameObject target = collision.gameObject;
            if (target.name.Equals("Line") || target.name.Equals("Moto"))
            {
                // Setting isGameEnd before OnFailEvent stops later hits from reporting failure
                // again.
                if (lvBase.isGameEnd)
                    return;
                lvBase.isGameEnd = true;
                lvBase.OnFailEvent();
            }
        }
    }
}

/*
 * Watches the tower's tilt every frame and reports through isProtect whether it is upright enough.
 * The LvBase timer reads isProtect to choose between a win and a failure, and the tower touching
 * Floor fails the level at once.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv6Tower : MonoBehaviour
    {
        /// <summary>
        /// Looked up on each access, so Update searches the parents every frame.
        /// </summary>
        private LvBase baseCtr => GetComponentInParent<LvBase>();

        private void Update()
        {
            if (baseCtr.isGameEnd) return;
            
            // DeltaAngle turns the 0 to 360 Euler value into -180 to 180; for example 340 becomes
            // -20, which lies inside the allowed range.
            float angleZ = Mathf.DeltaAngle(0f, transform.localEulerAngles.z);
            if (angleZ <= 30f && angleZ >= -50f)
            {
                baseCtr.isProtect = true;
            }
            else
            {
                baseCtr.isProtect = false;
            }
        }

        private void OnCollisionEnter2D(Collision2D collision)
        {
            if (collision.gameObject.name.Equals("Floor"))
            {
                if (baseCtr.isGameEnd) return;
                baseCtr.isGameEnd = true;
                // This fails the level by raising ON_FAIL directly, without calling OnFailEvent or
                // OnPlayerDie.
                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
            }
        }
    }
}

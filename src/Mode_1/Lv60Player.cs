/*
 * Fails the level the first time the player touches Line, then hides this object.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv60Player : MonoBehaviour
    {
        private void OnCollisionEnter2D(Collision2D collision)
        {
            LvBase baseCtr = GetComponentInParent<LvBase>();
            if (collision.gameObject.name.Equals("Line"))
            {
                if (baseCtr.isGameEnd) return;
                baseCtr.isGameEnd = true;
                // Lv60.OnFailEvent already hides the object named Player through OnPlayerDie; this
                // line hides the object the script sits on.
                baseCtr.OnFailEvent();
                gameObject.SetActive(false);
            }
        }
    }
}

/*
 * Fails the level when the player touches Line or Boom, and calls the parent level's OnFailEvent
 * only while isGameEnd is still false.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv58Player : MonoBehaviour
    {
        private void OnCollisionEnter2D(Collision2D collision)
        {
            LvBase baseCtr = GetComponentInParent<LvBase>();
            GameObject target = collision.gameObject;
            
            if (target.name.Equals("Line") || target.name.Equals("Boom"))
            {
                if (baseCtr.isGameEnd) return;
                baseCtr.isGameEnd = true;
                baseCtr.OnFailEvent();
            }
        }
    }
}

/*
 * When two active objects named Player collide, one is hidden and the other grows by 20 percent,
 * for example from scale 1 to 1.2. The higher of the two is hidden and the lower grows. On equal
 * heights, this object is hidden. Both objects receive the callback, and the activeSelf checks
 * skip the collision once either side is hidden.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv15Player : MonoBehaviour
    {
        private void OnCollisionEnter2D(Collision2D collision)
        {
            GameObject target = collision.gameObject;

            if (target.name.Equals("Player") && target.activeSelf && gameObject.activeSelf)
            {
                if (target.transform.position.y <= this.gameObject.transform.position.y)
                {
                    target.transform.localScale *= 1.2f;
                    this.gameObject.SetActive(false);
                }
                else
                {
                    this.gameObject.transform.localScale *= 1.2f;
                    target.SetActive(false);
                }
            }
        }
    }
}

/*
 * OnChange makes the bullet dynamic with a rightward force of 10. A collision with Balloon, or
 * with any object whose name contains Player, fails the level once.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv54Bullet : MonoBehaviour
    {
        public void OnChange()
        {
            transform.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            transform.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 10, ForceMode2D.Force);
        }

        private void OnCollisionEnter2D(Collision2D collision)
        {
            LvBase lvBase = GetComponentInParent<LvBase>();
            GameObject target = collision.gameObject;
            if (target.name.Equals("Balloon"))
            {
                // The balloon is hidden even when the level has already ended, since this runs
                // before the isGameEnd check.
                target.SetActive(false);
                if (lvBase.isGameEnd)
                    return;
                lvBase.isGameEnd = true;
                lvBase.OnFailEvent();
            }
            else if (target.name.Contains("Player"))
            {
                if (lvBase.isGameEnd)
                    return;
                lvBase.isGameEnd = true;
                lvBase.OnFailEvent();
            }
        }
    }
}

/*
 * OnChange swaps in the assigned sprite, makes the body dynamic and sets isAc. After that, Update
 * holds the velocity at (0, 2) every frame. Touching Death fails the level once.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv53Player : MonoBehaviour
    {
        public Sprite sprite;
        private bool isAc;
        public void OnChange()
        {
            transform.GetComponent<SpriteRenderer>().sprite = sprite;
            transform.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            isAc = true;
        }
        private void Update()
        {
            if (!isAc)
                return;
            // Rewriting velocity each frame cancels gravity and collision pushes, keeping the rise
            // steady.
            transform.GetComponent<Rigidbody2D>().velocity = Vector2.up * 2;
        }
        private void OnCollisionEnter2D(Collision2D collision)
        {
            LvBase lvBase = GetComponentInParent<LvBase>();
            if (collision.gameObject.name.Equals("Death"))
            {
                if (lvBase.isGameEnd)
                    return;
                lvBase.isGameEnd = true;
                lvBase.OnFailEvent();
            }
        }
    }
}

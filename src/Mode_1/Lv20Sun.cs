/*
 * Floats a sun upward, and the level is won when the sun lands on the floor. Below maxY, each
 * frame pushes it up with a constant force. At or above maxY, its velocity is zeroed, which holds
 * it near that height. Touching an object named Floor hides it, and the first time this happens,
 * it swaps the player for PlayerVic and raises victory.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv20Sun : MonoBehaviour
    {
        private Rigidbody2D _rigidbody2D;
        public float maxY;

        private void Start()
        {
            _rigidbody2D = GetComponent<Rigidbody2D>();
        }

        private void Update()
        {
            if (transform.position.y < maxY)
            {
                _rigidbody2D.AddForce(new Vector2(0, 5f));
            }
            else
            {
                _rigidbody2D.velocity = Vector2.zero;
            }
        }

        private void OnCollisionEnter2D(Collision2D collision)
        {
            var lvBase = GetComponentInParent<LvBase>();
            if (collision.gameObject.name.Equals("Floor"))
            {
                gameObject.SetActive(false);

                if (lvBase.isGameEnd)
                {
                    return;
                }

                lvBase.isGameEnd = true;

                transform.parent.Find("PlayerVic").gameObject.SetActive(true);
                transform.parent.Find("Player").gameObject.SetActive(false);

                EventMgr.Ins.ExecuteEvent(E_EventType.ON_VIC);
            }
        }
    }
}

/*
 * Does nothing until OnState sets isFly and makes the body dynamic. From then on Update holds
 * horizontal speed at 5 and leaves vertical speed to physics. Touching an object named Player
 * fails the level.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv4AirFly : MonoBehaviour
    {
        private Rigidbody2D _rigidbody2D;
        private Vector2 _velocity;
        private bool isFly;
        private void Start()
        {
            _rigidbody2D = GetComponent<Rigidbody2D>();
            _velocity = new Vector2(5, 0);
        }

        private void Update()
        {
            if (isFly)
            {
                _rigidbody2D.velocity = new Vector2(_velocity.x, _rigidbody2D.velocity.y);
            }
        }

        private void OnCollisionEnter2D(Collision2D collision)
        {
            LvBase lvBase = GetComponentInParent<LvBase>();
            if (collision.gameObject.name.Equals("Player"))
            {
                // OnPlayerDie runs before the isGameEnd check, so it runs on each such hit, while
                // only the first hit raises ON_FAIL.
                lvBase.OnPlayerDie();
                if (lvBase.isGameEnd)
                    return;
                lvBase.isGameEnd = true;
                EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
            }
        }
        public void OnState()
        {
            isFly = true;
            _rigidbody2D.bodyType = RigidbodyType2D.Dynamic;
        }
    }
}

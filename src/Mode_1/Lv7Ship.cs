/*
 * Moves the ship right at a fixed speed once OnState is called, and fails the level when its x
 * position reaches dieX.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv7Ship : MonoBehaviour
    {
        private LvBase baseCtr => GetComponentInParent<LvBase>();
        
        /// <summary>
        /// The velocity is set on every frame while moving, so it replaces any speed that
        /// collisions would otherwise leave.
        /// </summary>
        private Vector2 _velocity = new Vector2(5f, 0f);
        private Rigidbody2D _rigidbody2D;
        private bool isSwim;
        
        /// <summary>
        /// The x position, in world units, at which the level fails; it is checked even before
        /// OnState starts the movement.
        /// </summary>
        public float dieX;
        
        private void Start()
        {
            // OnState uses this cached Rigidbody2D, so it must not be called before Start has run.
            _rigidbody2D = GetComponent<Rigidbody2D>();
        }

        public void Update()
        {
            if (baseCtr.isGameEnd)return;
            
            if (isSwim)
            {
                _rigidbody2D.velocity = _velocity;
            }

            if (transform.position.x >= dieX)
            {
                baseCtr.isGameEnd = true;
                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
            }
        }

        public void OnState()
        {
            _rigidbody2D.bodyType = RigidbodyType2D.Dynamic;
            isSwim = true;
        }
    }
}

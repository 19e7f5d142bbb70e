/*
 * Each frame until the level ends, pushes the balloon upward while it is below maxY and zeroes its
 * velocity at or above that height. If the balloon drops to y -0.7 or lower, it is frozen as
 * kinematic and the level is won.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv26Balloon : MonoBehaviour
    {
        LvBase baseCtr { get { return this.GetComponentInParent<LvBase>(); } }


        /// <summary>
        /// World y height that stops the upward push once the balloon reaches it.
        /// </summary>
        public float maxY;
        Rigidbody2D _rigidbody2D;

        private void Start()
        {
            _rigidbody2D = this.GetComponent<Rigidbody2D>();
        }
        private void Update()
        {
            if (baseCtr.isGameEnd)
                return;
            if(this.transform.position.y<maxY)
            {
                _rigidbody2D.AddForce(new Vector2(0,10));
            }
            else
            {
                _rigidbody2D.velocity = Vector2.zero;
            }
            if(this.transform.position.y<=-0.7f)
            {
                baseCtr.isGameEnd = true;
                _rigidbody2D.velocity = Vector2.zero;
                _rigidbody2D.bodyType = RigidbodyType2D.Kinematic;
                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_VIC);


            }

        }



    }
}

/*
 * Keeps the cow idle, with its polygon collider disabled and its animation stopped, until the line
 * is drawn and OnState has been called. From then on, each frame sets a rightward velocity of 10.
 * Whenever the armature animation is not playing, it enables the collider and starts the
 * animation. Touching an object named "Player" ends the level as a loss.
 */
using UnityEngine;
using DG.Tweening;
using DragonBones;

namespace Mode_1
{
    public class Lv28Cow : MonoBehaviour
    {
        Rigidbody2D _rigidbody2D;
        LvBase baseCtr { get { return this.GetComponentInParent<LvBase>(); } }

        bool isOn = false;

        private void Start()
        {
            _rigidbody2D = this.GetComponent<Rigidbody2D>();
            this.GetComponent<PolygonCollider2D>().enabled = false;
            this.GetComponent<UnityArmatureComponent>().animation.Stop(null);
        }

        private void Update()
        {
            // The cow moves only when both isDrawCmp and isOn are true.
            if (!baseCtr.linesDrawer.isDrawCmp)
                return;

            if (isOn)
            {
                _rigidbody2D.velocity = new Vector2(10,0);

                if(!this.GetComponent<UnityArmatureComponent>().animation.isPlaying)
                {
                    // The collider turns on only once the cow is moving, so the cow cannot hit the
                    // player while idle.
                    this.GetComponent<PolygonCollider2D>().enabled = true;
                    this.GetComponent<UnityArmatureComponent>().animation.Play(null, -1);

                }
               

            }
        }

        public void OnState()
        {
            isOn = true;
        }

        private void OnCollisionEnter2D(Collision2D collision)
        {

            if (collision.gameObject.name.Equals("Player"))
            {
                if (baseCtr.isGameEnd)
                    return;
                baseCtr.isGameEnd = true;
                baseCtr.OnPlayerDie();
                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
            }




        }


    }
}

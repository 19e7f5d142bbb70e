/*
 * Launches the player on start and relaunches it from its start position whenever it enters the
 * TransL trigger. Each frame its sprite follows which side of x = 0 it is on. The level's
 * isProtect flag is true while its speed is below 1. Hitting Death fails the level once.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv51Player : MonoBehaviour
    {
        private LvBase baseCtr
        {
            // Looked up again on each access, so every use searches the parent chain.
            get => GetComponentInParent<LvBase>();
        }
        public Sprite[] sprites;
        public float force = 450;
        private Vector3 startPos;
        private void Start()
        {
            startPos = transform.position;
            AddForce();
        }
        private void Update()
        {
            // Needs at least two sprites: index 0 at x <= 0, index 1 otherwise.
            transform.GetComponent<SpriteRenderer>().sprite = sprites[transform.position.x <= 0 ? 0 : 1];
            float speed = transform.GetComponent<Rigidbody2D>().velocity.magnitude;
            baseCtr.isProtect = speed < 1;
        }
        private void OnCollisionEnter2D(Collision2D collision)
        {
            if (collision.gameObject.name.Equals("Death"))
            {
                if (baseCtr.isGameEnd)
                    return;
                baseCtr.isGameEnd = true;
                baseCtr.OnFailEvent();
            }
        }
        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.gameObject.name.Equals("TransL"))
            {
                ResetPos();
            }
        }
        private void ResetPos()
        {
            transform.position = startPos;
            AddForce();
        }

        public void AddForce()
        {
            transform.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            transform.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            // Up rotated 30 degrees counterclockwise is about (-0.5, 0.87), so force 450 pushes
            // about (-225, 390); zeroing velocity first makes each launch start from rest.
            Vector3 worldDir = Quaternion.AngleAxis(30, Vector3.forward) * Vector2.up;
            transform.GetComponent<Rigidbody2D>().AddForce(worldDir.normalized * force, ForceMode2D.Force);
        }
    }

}

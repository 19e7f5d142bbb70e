/*
 * Drives the player in this level. Touching Trans1 moves it to a fixed spot, pushes it left, turns
 * on both TransLight objects and lets Enermy fall. Colliding with Enermy afterwards pins the
 * player and wins the level. Trigger contacts are ignored once the parent level's isGameEnd is
 * set.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv11Player : MonoBehaviour
    {
        private Rigidbody2D _rigidbody2D;

        private void Start()
        {
            _rigidbody2D = GetComponent<Rigidbody2D>();
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (GetComponentInParent<LvBase>().isGameEnd)
            {
                return;
            }

            if (collision.gameObject.name.Equals("Trans1"))
            {
                // Velocity is zeroed first so the leftward push starts from rest and does not add
                // to the arrival speed. The x scale of -1 mirrors the sprite so it faces left.
                _rigidbody2D.velocity = Vector2.zero;
                gameObject.transform.localScale = new Vector3(-1, 1, 1);
                gameObject.transform.position = new Vector3(3, 0.6f, 0);
                _rigidbody2D.AddForce(new Vector2(-500, 0));

                transform.parent.Find("TransLight1").gameObject.SetActive(true);
                transform.parent.Find("TransLight2").gameObject.SetActive(true);
                transform.parent.Find("Enermy").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            }
        }

        private void OnCollisionEnter2D(Collision2D collision)
        {
            LvBase lvBase = GetComponentInParent<LvBase>();

            if (collision.gameObject.name.Equals("Enermy"))
            {
                // The player is made static on every Enermy contact, even after the level has
                // ended; only the first contact raises the victory event.
                _rigidbody2D.bodyType = RigidbodyType2D.Static;
                if (lvBase.isGameEnd)
                {
                    return;
                }
                lvBase.isGameEnd = true;

                EventMgr.Ins.ExecuteEvent(E_EventType.ON_VIC);
            }
        }
    }
}

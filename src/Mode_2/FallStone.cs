/*
 * Stone that hangs until drawing ends, then falls under physics. On striking a StickMan-tagged
 * collider it switches on the stick man's rig and fails the level, but only if no earlier end set
 * isGameEnd.
 */
using UnityEngine;

namespace Mode_2
{
    public class FallStone : MonoBehaviour
    {
        public void OnDrawEndEvent()
        {
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }

        private void OnCollisionEnter2D(Collision2D collision)
        {
            var obj = collision.gameObject;
            if (obj.tag.Equals("StickMan"))
            {
                obj.GetComponentInParent<StickMan>().OnActiveRig(true);

                var lv = GetComponentInParent<LvBase>();
                if (lv.isGameEnd)
                    return;
                lv.isGameEnd = true;
                lv.OnFailEvent();
            }
        }
    }
}

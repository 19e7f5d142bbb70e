/*
 * Trigger hazard: a StickMan-tagged collider that enters it is destroyed, and the level is ended
 * and failed unless it has already ended.
 */
using UnityEngine;

namespace Mode_2
{
    public class Magma : MonoBehaviour
    {
        private void OnTriggerEnter2D(Collider2D collision)
        {
            var obj = collision.gameObject;
            if (obj.tag.Equals("StickMan"))
            {
                Destroy(obj);
                var lv = GetComponentInParent<LvBase>();
                if (lv.isGameEnd)
                    return;
                lv.isGameEnd = true;
                lv.OnFailEvent();
            }
        }
    }
}

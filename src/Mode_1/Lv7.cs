/*
 * Level controller that starts Ship moving when drawing ends.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv7 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("Ship").GetComponent<Lv7Ship>().OnState();
        }
    }
}

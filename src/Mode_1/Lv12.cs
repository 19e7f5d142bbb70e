/*
 * A water-drop level. When drawing ends, the WaterDrop is released to fall. The victory and fail
 * handlers both hide the drop, and victory also swaps the player for PlayerVic. Lv12WaterDrop
 * calls these handlers before it raises the outcome event.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv12 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();

            transform.Find("WaterDrop").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }

        public override void OnVicEvent()
        {
            base.OnVicEvent();
            transform.Find("WaterDrop").gameObject.SetActive(false);

            transform.Find("Player").gameObject.SetActive(false);
            transform.Find("PlayerVic").gameObject.SetActive(true);
        }

        public override void OnFailEvent()
        {
            base.OnFailEvent();

            transform.Find("WaterDrop").gameObject.SetActive(false);
        }
    }
}

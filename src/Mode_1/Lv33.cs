/*
 * Once drawing ends, makes the Enermy dynamic and gives it a single push toward the lower right.
 * OnFailEvent adds OnPlayerDie and ON_FAIL to the base handling.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv33 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();

          
            this.transform.Find("Enermy").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

            // The vector is not normalized, so (1,-1) times 280 gives (280,-280), a force of about
            // 396.
            this.transform.Find("Enermy").GetComponent<Rigidbody2D>().AddForce(new Vector2(1,-1)*280f,ForceMode2D.Force);
  
        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

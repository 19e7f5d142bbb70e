/*
 * When drawing ends, the free SpiritBomb turns dynamic. On victory it is hidden, the copy under
 * Player is shown, and ON_VIC is raised after a 0.5 s coroutine delay.
 */
using System.Collections;
using UnityEngine;

namespace Mode_1
{
    /// <summary>
    /// 玩法1，关卡5
    /// </summary>
    public class Lv5 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("SpiritBomb").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
        public override void OnVicEvent()
        {
            base.OnVicEvent();
            transform.Find("Player/SpiritBomb").gameObject.SetActive(true);
            transform.Find("SpiritBomb").gameObject.SetActive(false);
            StartCoroutine(vic());
        }
        IEnumerator vic()
        {
            // The coroutine runs on this component, so the victory event fires only if the object
            // stays active through the wait.
            yield return new WaitForSeconds(0.5f);
            EventMgr.Ins.ExecuteEvent(E_EventType.ON_VIC);
        }
    }
}

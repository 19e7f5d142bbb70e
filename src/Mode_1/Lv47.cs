/*
 * When drawing ends, each child of Rocket is made dynamic and pushed left with a force of 400.
 * Failure runs player death and raises the fail event.
 */
using UnityEngine;

namespace Mode_1
{
    /// <summary>
    /// 玩法1，关卡47
    /// </summary>
    public class Lv47 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            Transform rocket = transform.Find("Rocket");
            // Every child must carry a Rigidbody2D; with no children the loop does nothing.
            for (int idx = 0; idx < rocket.childCount; idx++)
            {
                Rigidbody2D rigidbody2D = rocket.GetChild(idx).GetComponent<Rigidbody2D>();
                rigidbody2D.bodyType = RigidbodyType2D.Dynamic;
                rigidbody2D.AddForce(Vector2.left * 400, ForceMode2D.Force);
            }
        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    
    }
}

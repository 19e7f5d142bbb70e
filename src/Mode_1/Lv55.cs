/*
 * When drawing ends, the Stone is shown, made dynamic and thrown. Failure runs player death and
 * raises the fail event.
 */
using UnityEngine;

namespace Mode_1
{
    /// <summary>
    /// 玩法1，关卡55
    /// </summary>
    public class Lv55 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("Stone").gameObject.SetActive(true);
            transform.Find("Stone").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            // Vector2.right rotated 30 degrees counterclockwise and scaled by 60 gives a force of
            // about (52, 30).
            transform.Find("Stone").GetComponent<Rigidbody2D>().AddForce(Quaternion.AngleAxis(30, Vector3.forward) * Vector2.right * 60, ForceMode2D.Force);
        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

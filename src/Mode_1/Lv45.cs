/*
 * Launches the Moto as a dynamic body when drawing ends. Failure runs player death and raises the
 * fail event.
 */
using UnityEngine;

namespace Mode_1
{
    /// <summary>
    /// 玩法1，关卡45
    /// </summary>
    public class Lv45 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("Moto").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            // A zero-degree rotation leaves Vector2.right unchanged, so the force comes out as
            // (400, 0).
            Vector2 worldDir = Quaternion.AngleAxis(0, Vector3.forward) * Vector2.right; // 转换的世界坐标系方向 
            transform.Find("Moto").GetComponent<Rigidbody2D>().AddForce(worldDir.normalized * 400, ForceMode2D.Force);
        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

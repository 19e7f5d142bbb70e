/*
 * When drawing ends, the slingshot swaps to its released object and the Ball is launched as a
 * dynamic body. Failure runs player death and raises the fail event.
 */
using UnityEngine;

namespace Mode_1
{
    /// <summary>
    /// 玩法1，关卡44
    /// </summary>
    public class Lv44 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("Slingshot").gameObject.SetActive(false);
            transform.Find("SlingshotOver").gameObject.SetActive(true);
            transform.Find("Ball").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            // Rotating up by -20 degrees tilts it clockwise to about (0.34, 0.94), so the 400
            // force is roughly (137, 376).
            Vector2 worldDir = Quaternion.AngleAxis(-20, Vector3.forward) * Vector2.up; // 转换的世界坐标系方向 
            transform.Find("Ball").GetComponent<Rigidbody2D>().AddForce(worldDir.normalized * 400, ForceMode2D.Force);
        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    }
}

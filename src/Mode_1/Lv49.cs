/*
 * Both obstacles turn dynamic when drawing ends. Once the line drawer reports completion, Update
 * drives them apart each frame, Obstacle1 left and Obstacle2 right, at speed 3. Failure runs
 * player death and raises the fail event.
 */
using UnityEngine;

namespace Mode_1
{
    /// <summary>
    /// 玩法1，关卡49
    /// </summary>
    public class Lv49 : LvBase
    {
        private Transform obstacle1;
        private Transform obstacle2;
        private float speed = 3;
        private void Start()
        {
            obstacle1 = transform.Find("Obstacle1");
            obstacle2 = transform.Find("Obstacle2");
        }
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            obstacle1.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            obstacle2.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
        protected override void Update()
        {
            base.Update();
            // Until drawing completes, the obstacles are left alone; base.Update runs first either
            // way.
            if (!linesDrawer.isDrawCmp)
                return;
            // Velocity is overwritten each frame with a zero vertical part, so any downward speed
            // the dynamic bodies pick up is reset every frame.
            obstacle1.GetComponent<Rigidbody2D>().velocity = Vector2.left * speed;
            obstacle2.GetComponent<Rigidbody2D>().velocity = Vector2.right * speed;
        }
        public override void OnFailEvent()
        {
            base.OnFailEvent();
            OnPlayerDie();
            EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
        }
    
    }
}

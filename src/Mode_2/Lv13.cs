/*
 * After the base drawing-end step, releases the child Bomb to move under physics.
 */
namespace Mode_2
{
    public class Lv13 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("Bomb").GetComponent<Bomb>().OnDrawEndEvent();
        }
    }
}

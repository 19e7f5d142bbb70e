/*
 * After the base drawing-end step, releases the child WoodRotate through its own drawing-end
 * handler.
 */
namespace Mode_2
{
    public class Lv6 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("WoodRotate").GetComponent<WoodRotate>().OnDrawEndEvent();
        }
    }
}

/*
 * After the base drawing-end step, releases the child FallStone so it falls.
 */
namespace Mode_2
{
    public class Lv10 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("FallStone").GetComponent<FallStone>().OnDrawEndEvent();
        }
    }
}

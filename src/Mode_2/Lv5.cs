/*
 * After the base drawing-end step, releases the child CicleThorn so it moves under physics.
 */
namespace Mode_2
{
    public class Lv5 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("CicleThorn").GetComponent<CicleThorn>().OnDrawEndEvent();
        }
    }
}

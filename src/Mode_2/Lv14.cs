/*
 * After the base drawing-end step, releases both circle thorns, CicleThorn1 and CicleThorn2, so
 * physics moves them.
 */
namespace Mode_2
{
    public class Lv14 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("CicleThorn1").GetComponent<CicleThorn>().OnDrawEndEvent();
            transform.Find("CicleThorn2").GetComponent<CicleThorn>().OnDrawEndEvent();
        }
    }
}

/*
 * Releases both rotating woods when drawing ends. Each frame, after the base timer check, the
 * level ends as a loss if the stick man drops below y -8. It then destroys the stick man and fires
 * ON_FAIL at once, without the base one-second delay.
 */
namespace Mode_2
{
    public class Lv15 : LvBase
    {
        protected override void Update()
        {
            base.Update();
            if (isGameEnd)
                return;
            if (stickMan.transform.position.y < -8f)
            {
                isGameEnd = true;
                Destroy(stickMan.gameObject);
                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
            }
        }

        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("WoodRotate1").GetComponent<WoodRotate>().OnDrawEndEvent();
            transform.Find("WoodRotate2").GetComponent<WoodRotate>().OnDrawEndEvent();
        }
    }
}

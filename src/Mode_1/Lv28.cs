/*
 * Once drawing ends, starts the cow through Lv28Cow.OnState instead of changing any body here.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv28 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
           
            this.transform.Find("Cow").GetComponent<Lv28Cow>().OnState();
        }


    }
}

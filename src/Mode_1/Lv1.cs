/*
 * On victory, runs the base handling, then hides the cake and the player and shows the PlayerVic
 * pose in their place.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv1 : LvBase
    {
        public override void OnVicEvent()
        {
            base.OnVicEvent();
            transform.Find("Cake").gameObject.SetActive(false);
            transform.Find("Player").gameObject.SetActive(false);
            transform.Find("PlayerVic").gameObject.SetActive(true);
        }
    }
}

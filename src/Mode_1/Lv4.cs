/*
 * After the base draw-end handling, starts the AirFly child's flight by calling its
 * Lv4AirFly.OnState.
 */
using UnityEngine;

namespace Mode_1
{
    /// <summary>
    /// 玩法1，关卡4
    /// </summary>
    public class Lv4 : LvBase
    {
        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            transform.Find("AirFly").GetComponent<Lv4AirFly>().OnState();
        }
    }
}

/*
 * A level won by covering every listed clock trigger with lines. Once the drawer reports the
 * drawing complete, each frame checks all triggers. When every one is on, it ends the level, swaps
 * the player for PlayerVic, gives ObstaclesTrigger the ObstaclesVic sprite and raises the victory
 * event.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mode_1
{
    public class Lv17 : LvBase
    {
        [SerializeField]
        List<Transform> triggers;

        LvBase baseCtr => GetComponentInParent<LvBase>();

        protected override void Update()
        {
            base.Update();
            if (baseCtr.isGameEnd)
            {
                return;
            }

            if (!baseCtr.linesDrawer.isDrawCmp)
            {
                return;
            }

            if (CheckVic())
            {
                baseCtr.isGameEnd = true;
                OnPlayerState();
                EventMgr.Ins.ExecuteEvent(E_EventType.ON_VIC);
            }
        }

        private void OnPlayerState()
        {
            transform.Find("Player").gameObject.SetActive(false);
            transform.Find("PlayerVic").gameObject.SetActive(true);

            // Copies the sprite from the ObstaclesVic object, so that object only needs to exist
            // as a source of the winning image.
            transform.Find("ObstaclesTrigger").GetComponent<SpriteRenderer>().sprite = transform.Find("ObstaclesVic").GetComponent<SpriteRenderer>().sprite;
        }

        /// <summary>
        /// Returns true only when every trigger is on. The loop breaks at the first trigger that is
        /// off, and only the last index, reached while on, sets the result. For example, with on,
        /// on, off, it returns false. An empty list returns false.
        /// </summary>
        private bool CheckVic()
        {
            bool isVic = false;

            for (int i = 0; i < triggers.Count; i++)
            {
                if (!triggers[i].GetComponent<Lv17ClockTrigger>().isOn)
                {
                    break;
                }

                if (triggers[i].GetComponent<Lv17ClockTrigger>().isOn && i == triggers.Count - 1)
                {
                    isVic = true;
                }
            }

            return isVic;
        }
    }
}

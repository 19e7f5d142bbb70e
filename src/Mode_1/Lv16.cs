/*
 * A circuit level. Once the line drawer reports the drawing complete, each frame checks whether
 * every wire's Lv16BulbItem is on. When all are on, it ends the level, hides every bulb, shows
 * every bulbsVic object and raises the victory event.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mode_1
{
    public class Lv16 : LvBase
    {
        [SerializeField]
        List<Transform> bulbs;
        [SerializeField]
        List<Transform> bulbsVic;
        [SerializeField]
        List<Transform> wires;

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
            bulbs.ForEach(item => { item.gameObject.SetActive(false); });

            bulbsVic.ForEach(item => { item.gameObject.SetActive(true); });

        }

        /// <summary>
        /// Returns true only when every wire is on. The loop stops at the first wire that is off,
        /// and the result is set only when the last index is reached while on. For example, with
        /// states on, off, on, the loop stops at index 1 and returns false. An empty list also
        /// returns false.
        /// </summary>
        private bool CheckVic()
        {
            bool isVic = false;

            for (int i = 0; i < wires.Count; i++)
            {
                if (!wires[i].GetComponent<Lv16BulbItem>().isOn)
                {
                    break;
                }

                if (wires[i].GetComponent<Lv16BulbItem>().isOn && i == wires.Count - 1)
                {
                    isVic = true;
                }
            }

            return isVic;
        }
    }
}

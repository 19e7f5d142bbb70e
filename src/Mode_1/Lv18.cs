/*
 * A pulley level. When a line hits the barrel, Lv18Barrel calls OnVicEvent, which only sets isOn;
 * the win then plays out in Update. While the left barrel is below y = 0, each frame the gear
 * turns, the barrels move in opposite directions and the ropes resize to match. When it reaches y
 * = 0, the barrel empties, the player switches to the victory pose and victory is raised.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv18 : LvBase
    {
        public Transform barrelR;
        public Transform lineR;

        public Transform barrelL;
        public Transform lineL;

        public Transform gear;

        public Transform player;
        public Transform playerVic;

        public Transform barrelEmpty;

        private bool isOn;

        public override void OnVicEvent()
        {
            base.OnVicEvent();

            isOn = true;
        }

        protected override void Update()
        {
            base.Update();

            if (isGameEnd)
            {
                return;
            }

            if (isOn)
            {
                if (barrelL.position.y < 0)
                {
                    gear.Rotate(Vector3.back, 3);

                    // Each barrel moves by Time.deltaTime per frame, which is one unit per second.
                    // For example, a left barrel starting at y = -2 reaches 0 after about two
                    // seconds.
                    barrelR.position = new Vector3(barrelR.position.x, barrelR.position.y - Time.deltaTime, 0);
                    barrelL.position = new Vector3(barrelL.position.x, barrelL.position.y + Time.deltaTime, 0);

                    // The rope width is fixed at 0.08, and its height changes by the same amount
                    // the barrels move, so the right rope lengthens as the left one shortens.
                    lineR.GetComponent<SpriteRenderer>().size = new Vector2(0.08f, lineR.GetComponentInChildren<SpriteRenderer>().size.y + Time.deltaTime);
                    lineL.GetComponent<SpriteRenderer>().size = new Vector2(0.08f, lineL.GetComponentInChildren<SpriteRenderer>().size.y - Time.deltaTime);
                }
                else
                {
                    barrelL.GetComponent<SpriteRenderer>().sprite = barrelEmpty.GetComponent<SpriteRenderer>().sprite;
                    playerVic.gameObject.SetActive(true);
                    player.gameObject.SetActive(false);
                    // Clearing isOn and setting isGameEnd together stop this branch from running
                    // again on later frames.
                    isOn = false;

                    isGameEnd = true;
                    EventMgr.Ins.ExecuteEvent(E_EventType.ON_VIC);
                }
            }
        }
    }
}

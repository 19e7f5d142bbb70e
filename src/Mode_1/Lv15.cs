/*
 * A level where every listed player must survive. When drawing ends, all players become dynamic.
 * Each frame, the list is scanned: the level fails as soon as any player is below y = -10 or
 * inactive in the hierarchy. isProtect becomes true only when the scan reaches the last player
 * with it still in bounds and active.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mode_1
{
    public class Lv15 : LvBase
    {
        [SerializeField]
        List<Transform> players;
        LvBase baseCtr => GetComponentInParent<LvBase>();

        private void Start()
        {
            // Raises the shared drawer's length budget by 20 percent; for example, a limit of 10
            // becomes 12.
            baseCtr.linesDrawer.lineMaxLength *= 1.2f;
        }

        protected override void Update()
        {
            base.Update();

            if (baseCtr.isGameEnd)
            {
                return;
            }

            for (int i = 0; i < players.Count; i++)
            {
                if (players[i].position.y < -10 || !players[i].gameObject.activeInHierarchy)
                {
                    isProtect = false;
                    this.isGameEnd = true;
                    EventMgr.Ins.ExecuteEvent(E_EventType.ON_FAIL);
                    return;
                }
                else if(i == players.Count - 1 && players[i].position.y >= -10 && players[i].gameObject.activeInHierarchy)
                {
                    isProtect = true;
                }
            }
        }

        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            players.ForEach(item => { item.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic; });
        }
    }
}

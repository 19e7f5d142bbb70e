/*
 * Fails the level when the player touches Line: it plays the death effect and raises ON_FAIL
 * directly, without going through OnFailEvent.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv5Player : MonoBehaviour
    {
        private void OnCollisionEnter2D(Collision2D collision)
        {
            LvBase baseCtr = GetComponentInParent<LvBase>();
            
            if (collision.gameObject.name.Equals("Line"))
            {
                if (baseCtr.isGameEnd) return;
                // OnPlayerDie runs before isGameEnd is set, but nothing between the guard and the
                // flag can end the level.
                baseCtr.OnPlayerDie();
                baseCtr.isGameEnd = true;
                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
            }
        }
    }
}

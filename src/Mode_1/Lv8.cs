using System.Collections.Generic;
using UnityEngine;

namespace Mode_1
{
    public class Lv8 : LvBase
    {
        /// <summary>
        /// The ducks are set in the Inspector; each needs a Rigidbody2D for OnDuckState to work.
        /// </summary>
        [SerializeField] private List<Transform> ducks;

        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
            OnDuckState();
        }

        /// <summary>
        /// Runs the base timer first. If that ends the level this frame, the isGameEnd check below
        /// skips the duck checks.
        /// </summary>
        protected override void Update()
        {
            base.Update();
            
            if (isGameEnd)return;
            
            // The first duck found below y -10 fails the level at once. isProtect becomes true
            // only when the loop reaches the last duck, which means every duck is still at -10 or
            // higher. With an empty list the loop does nothing and isProtect keeps its value.
            for (int i = 0; i < ducks.Count; i++)
            {
                if (ducks[i].position.y < -10f)
                {
                    isProtect = false;
                    isGameEnd = true;
                    Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
                    return;
                }

                if (i == ducks.Count - 1)
                {
                    if (ducks[i].position.y >= -10f)
                    {
                        isProtect = true;
                    }
                }
            }
        }

        /// <summary>
        /// Public, so the ducks can also be given dynamic physics from outside the drawing
        /// callback.
        /// </summary>
        public void OnDuckState()
        {
            ducks.ForEach(item =>
            {
                item.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            });
        }
    }
}

/*
 * Level controller that drops Player when drawing ends and keeps isProtect true while the player
 * stays above y -3, so the LvBase timer decides the win from the player's height.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv9 : LvBase
    {
        private Transform player;

        private void Start()
        {
            // Cached in Start, so Update and OnDrawEndEvent require a child named Player to exist
            // at that time.
            player = transform.Find("Player");
        }

        protected override void Update()
        {
            base.Update();
            
            if (isGameEnd)return;
            
            isProtect = player.position.y > -3f;
        }

        public override void OnDrawEndEvent()
        {
            base.OnDrawEndEvent();
           player.GetComponent<Rigidbody2D>().bodyType =RigidbodyType2D.Dynamic;
        }
    }
}

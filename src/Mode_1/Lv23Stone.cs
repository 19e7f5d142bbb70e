/*
 * Shakes the stone in place from Start until OnState pauses every tween on this transform.
 * OnDestroy kills those tweens.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv23Stone : MonoBehaviour
    {
        private void Start()
        {
            this.transform.DOShakePosition(1200f, new Vector2(0.1f,0.1f), 5, 90, false, false);
        }
        public void OnState()
        {
            DOTween.Pause(transform);
        }
        private void OnDestroy()
        {
            DOTween.Kill(transform);
        }


    }
}

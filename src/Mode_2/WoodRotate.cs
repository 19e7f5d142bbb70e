/*
 * Makes the Wood child dynamic when OnDrawEndEvent is called, so it starts moving under physics.
 */
using UnityEngine;

namespace Mode_2
{
    public class WoodRotate : MonoBehaviour
    {
        public void OnDrawEndEvent()
        {
            transform.Find("Wood").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
    }
}

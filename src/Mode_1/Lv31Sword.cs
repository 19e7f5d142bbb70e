/*
 * Turns the sword into a dynamic body and pushes it with force 50 along its rotated down
 * direction.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv31Sword : MonoBehaviour
    {


        public void AddForce()
        {
            this.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            
          
            // At z = 90 degrees, down (0,-1) rotates to (1,0), so the push goes right.
            Vector3 vec = Quaternion.AngleAxis(this.transform.eulerAngles.z, Vector3.forward) * Vector2.down;

            this.GetComponent<Rigidbody2D>().AddForce(vec.normalized * 50f, ForceMode2D.Force);
        }


    }
}

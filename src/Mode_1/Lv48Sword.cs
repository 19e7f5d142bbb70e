/*
 * Makes the body dynamic and pushes it with force 200 along its rotated up axis; a z angle of 90
 * gives direction (-1, 0).
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv48Sword : MonoBehaviour
    {
        public void AddForce()
        {
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            Vector3 worldDir = Quaternion.AngleAxis(transform.eulerAngles.z, Vector3.forward) * Vector2.up;
            GetComponent<Rigidbody2D>().AddForce(worldDir.normalized * 200, ForceMode2D.Force);
        }
    }
}

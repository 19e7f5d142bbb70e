/*
 * Tracks how many Line colliders currently overlap this trigger. Enter adds one and exit removes
 * one. isOn stays true while the count is above zero, so with two overlapping lines it turns off
 * only after both have left.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv16BulbItem : MonoBehaviour
    {
        public int count;
        public bool isOn;

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.gameObject.name.Equals("Line"))
            {
                count++;
            }
            isOn = count > 0;
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            if (collision.gameObject.name.Equals("Line"))
            {
                count--;
            }
            isOn = count > 0;
        }
    }
}

/*
 * A MonoBehaviour with no members, so it adds no behaviour of its own.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv7Player : MonoBehaviour
    {
        
    }
}

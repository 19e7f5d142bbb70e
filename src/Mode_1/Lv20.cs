/*
 * A level with no behaviour of its own beyond LvBase.
 */
using UnityEngine;

namespace Mode_1
{
    public class Lv20 : LvBase
    {
    }
}

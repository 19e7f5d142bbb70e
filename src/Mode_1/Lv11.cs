/*
 * A level with no behaviour of its own beyond LvBase.
 */
using UnityEngine;
using DG.Tweening;

namespace Mode_1
{
    public class Lv11 : LvBase
    {
    }
}

/*
 * Fails through the level's OnFailEvent when the player hits "Line" or any object whose name
 * contains "Boom", so Boom1 and Boom2 both count. isGameEnd blocks repeats.
 */
using UnityEngine;
using DG.Tweening;
using System;

namespace Mode_1
{
    public class Lv34Player : MonoBehaviour
    {

        private void OnCollisionEnter2D(Collision2D collision)
        {
            LvBase ctr = this.GetComponentInParent<LvBase>();


            GameObject Target = collision.gameObject;


            if (Target.name.Equals("Line") || Target.name.Contains ("Boom"))
            {
                if (ctr.isGameEnd)
                    return;
                ctr.isGameEnd = true;
                ctr.OnFailEvent();
               
            }

        }


    }
}

using UnityEngine;

namespace Mode_1
{
    public class Lv42Player : MonoBehaviour
    {
        private void OnCollisionEnter2D(Collision2D collision)
        {
            LvBase lvBase = GetComponentInParent<LvBase>();
            GameObject gameObject = collision.gameObject;
            if (gameObject.name.Equals("Line") || gameObject.name.Contains("Bullet"))
            {
                if (lvBase.isGameEnd)
                    return;
                lvBase.isGameEnd = true;
                lvBase.OnFailEvent();
            }
        }
    }
}

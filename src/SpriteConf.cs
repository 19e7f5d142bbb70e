/*
 * Asset grouping sprite arrays, created from the ScriptableObject/SpriteConf menu.
 */
using UnityEngine;
[CreateAssetMenu(menuName = "ScriptableObject/SpriteConf")]
public class SpriteConf : ScriptableObject
{
    public Sprite[] levelNumber;
    public Sprite[] gameNumber;
    public Sprite[] timeCountNumber;
    public Sprite[] mode_1_Tips;
}

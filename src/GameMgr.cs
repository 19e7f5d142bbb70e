/*
 * Holds the chosen mode and level, and instantiates that level's prefab under a GameRoot object
 * that is created on demand at the origin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameMgr : MonoSingleton<GameMgr>
{
    public E_GameType m_GameType;
    public int m_Level;
    private Transform _root;
    private Transform root
    {
        get
        {
            if(!_root)
            {
                _root = new GameObject("GameRoot").transform;
                _root.position = Vector3.zero;
            }
            return _root;
        }
    }
    public void CreatGame()
    {
        if (m_Level == 17)
        {
            // Level 17 always loads the Lv_60 prefab of the current mode.
            GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Levels/Mode_" + (int)m_GameType + "/Lv_" + 60), root, false);
        }
        else
        {
            // Path example: mode value 2 and level 5 load "Prefabs/Levels/Mode_2/Lv_5".
            GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Levels/Mode_" + (int)m_GameType + "/Lv_" + m_Level), root, false);
        }
    }
    /// <summary>
    /// GameFailView pops the newest sprite from this stack.
    /// </summary>
    public Stack<Sprite> m_GameEndCapterScreenShots = new Stack<Sprite>();
}

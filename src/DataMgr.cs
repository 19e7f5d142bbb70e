/*
 * Reads and writes player settings and level progress through PlayerPrefs. Sound and vibration are
 * stored inverted, power defaults to 20, and the reached level per game type starts at 1. In demo
 * mode the progress is replaced by the per-mode maximum.
 */
using UnityEngine;

public class DataMgr : Singleton<DataMgr>
{
    protected DataMgr()
    {

    }

    public bool sound{
        get
        {
            // 0 means on and -1 means off, so a missing key defaults to on.
            return PlayerPrefs.GetInt("SoundKey", 0).Equals(0);
        }
        set {
            PlayerPrefs.SetInt("SoundKey", value? 0: -1);
        }
    }

    public bool vibrate{
        get
        {
            return PlayerPrefs.GetInt("VibrateKey", 0).Equals(0);
        }
        set{
            PlayerPrefs.SetInt("VibrateKey", value? 0:-1);
        }
    }

    public int power{
        get{
            // A missing key yields 20.
            return PlayerPrefs.GetInt("PowerKey", 20);
        }
        set{
            PlayerPrefs.SetInt("PowerKey", value);
        }
    }

    /// <summary>获取关卡通过等级</summary>
    public int GetLevelPass(E_GameType type)
    {
        if (MonoSingleton<Config>.Ins.isDemo)
        {
            // Indexes by enum value minus one, so game types must be numbered from 1 up to the
            // length of maxLevelCount.
            return Singleton<GlobalParams>.Ins.maxLevelCount[(int)type - 1];
        }
        // The key is "LevelPassKey_" plus the enum name, and a missing key yields 1.
        return PlayerPrefs.GetInt(string.Format("{0}{1}","LevelPassKey_",type.ToString()),1);
    }

    /// <summary>设置通关等级</summary>
    public void SetLevelPass(E_GameType type, int index)
    {
        string key = string.Format("{0}{1}", "LevelPassKey_", type.ToString());
        // Values below 1 are raised to 1, e.g. 0 or -3 are stored as 1.
        if (index < 1)
        {
            index = 1;
        }
        PlayerPrefs.SetInt(key, index);
    }

    /// <summary>当前通过步数增加1</summary>
    public  void AddLevelPass(E_GameType type)
    {
        // Read, increment and write. In demo mode a type at index 0 reads 60 and stores 61, yet
        // GetLevelPass keeps returning 60 while demo mode is on.
        var pass = Singleton<DataMgr>.Ins.GetLevelPass(type);
        pass++;
        Singleton<DataMgr>.Ins.SetLevelPass(type, pass);
    }

}

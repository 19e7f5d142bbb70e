/*
 * Maximum level count per game mode, which DataMgr indexes by game type minus one.
 */
using UnityEngine;

public class GlobalParams : Singleton<GlobalParams>
{
    public int[] maxLevelCount = new int[]
    {
        60,//level
        28,//color
        28,//cut
        28 //lian
    };

    protected GlobalParams()
    { }
}

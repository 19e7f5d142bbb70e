/*
 * Asset with music and effect clips that SoundMgr looks up by clip name.
 */
using UnityEngine;
[CreateAssetMenu(menuName = "ScriptableObject/AudioConf")]
public class AudioConf : ScriptableObject
{
    public AudioClip[] m_BGMClips;
    public AudioClip[] m_EffectClips;
}

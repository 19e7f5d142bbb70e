/*
 * Plays looping background music on the manager's own AudioSource, and one-shot or looping effects
 * on pooled child objects that each carry their own AudioSource. Clips are picked from the
 * config's arrays by matching a clip's name to the enum value's name. The DataMgr sound flag
 * blocks new effects, while the ON_SOUND_CHANGE event mutes or unmutes only the music source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class SoundMgr : MonoSingleton<SoundMgr>
{
    /// <summary>
    /// Every source ever handed out by PlayEffect, each listed once; StopEffect searches this list by clip name.
    /// </summary>
    private List<AudioSource> effectAudioSoures = new List<AudioSource>();
    private bool sound
    {
        get { return Singleton<DataMgr>.Ins.sound; }
    }
    private void Start()
    {
        GameObject audioPre = new GameObject("SoundItem");
        audioPre.transform.SetParent(transform);
        audioPre.SetActive(false);
        Singleton<ObjectPool>.Ins.CreatPool("Sound", audioPre);
        // OnEnable has already subscribed SetAllState, so this call applies the stored sound
        // setting to the music source at startup.
        Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_SOUND_CHANGE);
    }
    private void OnEnable()
    {
        Singleton<EventMgr>.Ins.AddEvent(E_EventType.ON_SOUND_CHANGE, SetAllState);
    }
    private void OnDisable()
    {
        Singleton<EventMgr>.Ins.RemoveEvent(E_EventType.ON_SOUND_CHANGE, SetAllState);
    }
    /// <summary>
    /// BGM
    /// </summary>
    /// <param name="type"></param>
    public void PlayBGM(E_BGMClip type)
    {
        AudioSource audioSource = gameObject.AddMissingComponent<AudioSource>();
        // A call while music is playing keeps the current track, even when another type is
        // requested.
        if (audioSource.isPlaying) return;
        AudioClip clip = Array.Find(MonoSingleton<Config>.Ins.audioConf.m_BGMClips, (AudioClip cp) => { return cp.name.Equals(type.ToString()); });
        audioSource.clip = clip;
        audioSource.loop = true;
        audioSource.volume = 0.5f;
        audioSource.Play();
    }
    /// <summary>
    /// 音效
    /// </summary>
    /// <param name="type"></param>
    /// <param name="isLoop">循环播放</param>
    /// <param name="volume"></param>
    public void PlayEffect(E_EffectClip type, bool isLoop = false, float volume = 1.0f)
    {
        // With sound off, no effect object is taken from the pool at all.
        if (!sound) return;
        GameObject soundPre = Singleton<ObjectPool>.Ins.GetObject("Sound");
        soundPre.transform.SetParent(transform);
        soundPre.transform.SetAsLastSibling();
        soundPre.SetActive(true);
        AudioSource audioSource = soundPre.AddMissingComponent<AudioSource>();
        AudioClip clip = Array.Find(MonoSingleton<Config>.Ins.audioConf.m_EffectClips, (AudioClip cp) => { return cp.name.Equals(type.ToString()); });
        audioSource.loop = isLoop;
        audioSource.clip = clip;
        audioSource.volume = volume;
        audioSource.Play();
        if (!effectAudioSoures.Contains(audioSource)) effectAudioSoures.Add(audioSource);
        // Polls once a second and deactivates the object when playback ends, so a looping effect
        // keeps its object alive until StopEffect.
        StartCoroutine(PushBack(audioSource));
    }
    /// <summary>
    /// 关闭音效
    /// </summary>
    /// <param name="type"></param>
    public void StopEffect(E_EffectClip type)
    {
        // Takes the first listed source whose clip name matches, so one call stops one instance;
        // deactivating its object ends playback.
        AudioSource audioSource = effectAudioSoures.Find(item => { return item.clip.name.Equals(type.ToString()); });
        if (!audioSource) return;
        audioSource.gameObject.SetActive(false);
    }
    IEnumerator PushBack(AudioSource audioSource)
    {
        if (!audioSource) yield break;
        while (audioSource.isPlaying)
        {
            yield return new WaitForSeconds(1.0f);
        }
        audioSource.gameObject.SetActive(false);
    }
    /// <summary>
    /// 全局开关
    /// </summary>
    public void SetAllState(params object[] args)
    {
        AudioSource source = gameObject.AddMissingComponent<AudioSource>();
        // Only the music source is muted here; effects that are already playing carry on.
        source.mute = !sound;
    }

    public void MuteAll(bool mute)
    {
        AudioListener.pause = mute;
    }
}

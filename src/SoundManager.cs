/*
 * Plays music and effects from Resources/Sound through one persistent object. Every public method
 * first calls Setup, which builds that object and its looping music source on first use and reads
 * both on/off settings. Each effect name gets its own source, made on its first play and reused
 * after that.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// BGMとSEの再生。DontDestroyOnLoadの1つのオブジェクトのAudioSourceで鳴らす
/// </summary>
public static class SoundManager
{
    private const string SoundPath = "Sound/";

    private static GameObject soundObject;
    private static AudioSource bgmSource;
    private static Dictionary<string, AudioSource> seSources = new Dictionary<string, AudioSource>();

    private static bool bgmOn;
    private static bool seOn;

    private static void Setup()
    {
        // Later calls return here, so after the first call the on/off settings change only through
        // ConfigSet.
        if (soundObject != null)
        {
            return;
        }
        soundObject = new GameObject("SoundManager");
        Object.DontDestroyOnLoad(soundObject);
        bgmSource = soundObject.AddComponent<AudioSource>();
        bgmSource.loop = true;
        // Cleared when the object is rebuilt, because the old sources belonged to the old object.
        seSources.Clear();
        bgmOn = SaveData.ConfigBGM == 1;
        seOn = SaveData.ConfigSE == 1;
    }

    public static void PlayBgm(string name)
    {
        Setup();
        // 設定でOFFの間も名前は覚えておき、ONにした時に鳴らす
        MainManager.NowBGM = name;
        if (!bgmOn)
        {
            return;
        }
        // Reloads the clip and restarts it from the beginning even if the same track is already
        // playing.
        bgmSource.clip = Resources.Load<AudioClip>(SoundPath + name);
        bgmSource.Play();
    }

    public static void StopBgm()
    {
        Setup();
        MainManager.NowBGM = string.Empty;
        bgmSource.Stop();
    }

    public static void PlaySe(string name)
    {
        Setup();
        if (!seOn)
        {
            return;
        }
        AudioSource source;
        // Playing a name again restarts its single source, so a sound never overlaps itself, while
        // different names can play together.
        if (!seSources.TryGetValue(name, out source))
        {
            source = soundObject.AddComponent<AudioSource>();
            source.clip = Resources.Load<AudioClip>(SoundPath + name);
            seSources.Add(name, source);
        }
        source.Play();
    }

    public static void StopSe(string name)
    {
        Setup();
        AudioSource source;
        if (seSources.TryGetValue(name, out source))
        {
            source.Stop();
        }
    }

    /// <summary>
    /// 設定を読み直す。BGMはOFFで止め、ONで再開する
    /// </summary>
    public static void ConfigSet()
    {
        Setup();
        bgmOn = SaveData.ConfigBGM == 1;
        seOn = SaveData.ConfigSE == 1;

        if (!bgmOn)
        {
            bgmSource.Stop();
        }
        else if (!bgmSource.isPlaying && !string.IsNullOrEmpty(MainManager.NowBGM))
        {
            // Resumes only a remembered track that has stopped; turning effects back on does not
            // replay any of them.
            PlayBgm(MainManager.NowBGM);
        }

        if (!seOn)
        {
            foreach (AudioSource source in seSources.Values)
            {
                source.Stop();
            }
        }
    }
}

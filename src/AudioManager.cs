/*
 * Plays sound effects after a delay and shares loaded clips by name. Callers queue a DelayedSFX
 * through AddDelayed. Update counts each entry's timer down, then plays and removes the entry once
 * the timer reaches zero. LoadSFX keeps the first clip seen for each name in a static dictionary
 * and swaps later clips of that name for it. The queue and the dictionary are static and created
 * in Awake, so the static methods need a component to have woken first.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// One queued effect: either source data to play or a clip to play at a position, plus the seconds
/// left before it plays.
/// </summary>
public class DelayedSFX
{
    public CustomAudioSourceData audio;
    public CustomAudioClip clip;
    public float timer;
    public Vector3 position;

    public DelayedSFX(CustomAudioSourceData a, Vector3 pos, float t)
    {
        this.audio = a;
        this.timer = t;
        this.position = pos;
    }

    public DelayedSFX(CustomAudioClip c, Vector3 pos, float t)
    {
        this.clip = c;
        this.timer = t;
        position = pos;
    }
}


public class AudioManager : MonoBehaviour
{
    private static List<DelayedSFX> queueSfx;
    private static Dictionary<string, AudioClip> clips;

    void Awake()
    {
        queueSfx = new List<DelayedSFX>();
        clips = new Dictionary<string, AudioClip>();
    }

    void Update()
    {
        float delta = GameStatusSingleplayer.realtimeDelta;
        // Loops over a copy, since finished entries are removed from the list inside the loop.
        foreach (DelayedSFX sfx in queueSfx.ToArray())
        {
            sfx.timer -= delta;
            if (sfx.timer <= 0)
            {
                // Entries made from a clip have no source; their clip plays at the entry's position.
                if (sfx.audio != null)
                    sfx.audio.Play();
                else
                    AudioSource.PlayClipAtPoint(sfx.clip.clip, sfx.position);
                queueSfx.Remove(sfx);
            }
        }

    }

    public static void LoadSFX(AudioClip[] clips)
    {
        LoadSFX(clips, false);
    }

    public static void LoadSFX(AudioClip[] clips, bool sound_3d)
    {
        for (int i = 0; i < clips.Length; i++)
            LoadSFX(ref clips[i], sound_3d);
    }

    public static void LoadSFX(ref AudioClip clip)
    {
        LoadSFX(ref clip, false);
    }

    public static void LoadSFX(ref AudioClip clip, bool sound_3d)
    {
        // Keyed by clip name, so the first clip stored wins; the ref lets the caller's variable or
        // array slot be replaced by the stored clip.
        if (clips.ContainsKey(clip.name))
            clip = clips[clip.name];
        else
            clips[clip.name] = clip;
    }
    
    public static void AddDelayed(CustomAudioSourceData audio_source, float delay)
    {
        // Queued at the origin, so entries made from a clip play at world position zero.
        DelayedSFX sfx = new DelayedSFX(audio_source, Vector3.zero, delay);
        queueSfx.Add(sfx);
    }

    public static void AddDelayed(CustomAudioClip audio_clip, float delay)
    {
        DelayedSFX sfx = new DelayedSFX(audio_clip, Vector3.zero, delay);
        queueSfx.Add(sfx);
    }
    
    public static void Clear()
    {
        // Drops pending effects without playing them.
        queueSfx.Clear();
    }

    AudioClip LoadClip(string clip_name, bool sound_3d)
    {
        AudioClip clip = new AudioClip();        
        return clip;
    }
}

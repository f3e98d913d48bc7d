/*
 * Wraps an AudioSource; source must be assigned before Play forwards to it.
 */
using UnityEngine;

public class CustomAudioSourceData
{
    public AudioSource source;

    public void Play()
    {
        source.Play();
    }
}

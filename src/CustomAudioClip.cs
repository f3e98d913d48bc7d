/*
 * Holds a single AudioClip with no source attached.
 */
using UnityEngine;

public class CustomAudioClip
{
    public AudioClip clip;
}

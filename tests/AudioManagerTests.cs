/*
 * Drives the audio manager one frame at a time and captures the play lines the engine's
 * AudioSource writes to the console. The tests cover delayed sources and clips, clearing the
 * queue, and reusing loaded clips by name through LoadSFX.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AudioManagerTests
{
    static AudioManager Awake()
    {
        AudioManager manager = new AudioManager();
        manager.SendMessage("Awake");
        return manager;
    }

    static AudioClip Named(string name)
    {
        AudioClip clip = new AudioClip();
        clip.name = name;
        return clip;
    }

    static CustomAudioSourceData Source(string name)
    {
        CustomAudioSourceData source = new CustomAudioSourceData();
        source.source = new AudioSource();
        source.source.clip = Named(name);
        return source;
    }

    static CustomAudioClip Clip(string name)
    {
        CustomAudioClip clip = new CustomAudioClip();
        clip.clip = Named(name);
        return clip;
    }

    // Runs one Update after the given real time and returns what was played.
    static string Frame(AudioManager manager, float realtimeDelta)
    {
        // Output is redirected only around this Update, so the returned text holds just this
        // frame's play lines.
        TextWriter console = Console.Out;
        StringWriter played = new StringWriter();
        Console.SetOut(played);
        // Setting realtimeDelta directly makes the frame length exact instead of measured.
        GameStatusSingleplayer.realtimeDelta = realtimeDelta;
        manager.SendMessage("Update");
        Console.SetOut(console);
        return played.ToString();
    }

    [Fact]
    public void DelayedSoundsPlayOnceTheirDelayHasRunDown()
    {
        AudioManager manager = Awake();
        CustomAudioSourceData source = Source("whistle");
        AudioManager.AddDelayed(source, 0.5f);
        AudioManager.AddDelayed(Clip("crash"), 0.25f);
        // After 0.25 s the clip's 0.25 delay has run out while the source still has 0.25 left. The
        // second 0.25 frame plays only the whistle.
        Assert.Contains("crash", Frame(manager, 0.25f));
        Assert.False(source.source.isPlaying);
        Assert.Equal("play whistle" + Environment.NewLine, Frame(manager, 0.25f));
        Assert.True(source.source.isPlaying);
    }

    [Fact]
    public void ClearDropsQueuedSoundsUnplayed()
    {
        AudioManager manager = Awake();
        CustomAudioSourceData source = Source("whistle");
        AudioManager.AddDelayed(source, 0);
        AudioManager.AddDelayed(Clip("crash"), 0);
        AudioManager.Clear();
        // Both sounds had zero delay, so the empty output after a full second comes from Clear.
        Assert.Equal("", Frame(manager, 1));
        Assert.False(source.source.isPlaying);
    }

    [Fact]
    public void LoadSFXHandsBackTheClipAlreadyLoadedUnderTheName()
    {
        Awake();
        AudioClip first = Named("boom");
        AudioClip second = Named("boom");
        // Both clips are named boom, and the second ref is expected to come back as the first. The
        // array form should do the same per element and keep the new bang.
        AudioManager.LoadSFX(ref first);
        AudioManager.LoadSFX(ref second);
        Assert.Same(first, second);

        AudioClip[] more = { Named("boom"), Named("bang") };
        AudioManager.LoadSFX(more);
        Assert.Same(first, more[0]);
        Assert.Equal("bang", more[1].name);
    }
}

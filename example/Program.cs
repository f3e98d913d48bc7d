/*
 * Runs a scripted session. It builds two worlds of settings and wakes each component through
 * SendMessage. It then drives the achievement counters through a pause, a force-send and a reset,
 * and finally queues two delayed sounds and pumps fifteen Update frames so they play.
 */
using System.Threading;
using UnityEngine;

// The engine's part: creates the scene's components and sends them the engine's messages.
class Program
{
    /// <summary>
    /// Builds twenty levels where the first nineteen get three stars and the last gets
    /// lastLevelStars, so World(3) is three stars throughout and World(2) falls short only on its
    /// final level.
    /// </summary>
    static WorldSettings World(int lastLevelStars)
    {
        WorldSettings world = new WorldSettings();
        world.levelSettings = new LevelSettings[20];
        for (int i = 0; i < 20; i++)
        {
            world.levelSettings[i] = new LevelSettings();
            world.levelSettings[i].stars = i < 19 ? 3 : lastLevelStars;
        }
        return world;
    }

    static void Main()
    {
        GameSettings settings = new GameSettings();
        settings.worldSettings = new WorldSettings[] { World(3), World(2) };
        Achievements achievements = new Achievements();
        GameStatusSingleplayer status = new GameStatusSingleplayer();
        AudioManager audio = new AudioManager();
        MonoBehaviour[] scene = { settings, achievements, status, audio };
        // Awake goes to all four components before achievements alone receives OnEnable.
        foreach (MonoBehaviour component in scene)
            component.SendMessage("Awake");
        achievements.SendMessage("OnEnable");

        achievements.CansKnocked += 120;
        achievements.ThrownBall += 40;
        achievements.BombHitNo += 10;
        achievements.SendMessage("OnApplicationPause", true);
        achievements.ForceSendAchievements();
        Achievements.RequestReset();
        achievements.SendMessage("OnDisable");

        CustomAudioSourceData source = new CustomAudioSourceData();
        source.source = new AudioSource();
        source.source.clip = new AudioClip();
        source.source.clip.name = "whistle";
        CustomAudioClip clip = new CustomAudioClip();
        clip.clip = new AudioClip();
        clip.clip.name = "crash";
        AudioManager.AddDelayed(source, 0.1f);
        AudioManager.AddDelayed(clip, 0.2f);
        // Fifteen frames about 20 ms apart give roughly 0.3 s, which is past both delays. Status
        // updates first so realtimeDelta holds this frame's elapsed time when the audio Update
        // follows.
        for (int frame = 0; frame < 15; frame++)
        {
            Thread.Sleep(20);
            status.SendMessage("Update");
            audio.SendMessage("Update");
        }
    }
}

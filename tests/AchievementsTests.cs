/*
 * Exercises the achievements component against the services singleton's recorded dictionary. Each
 * test rebuilds settings and achievements through Enable, changes counters, then saves,
 * force-sends or resets. It then reads what was sent under the game prefix. The dictionary and
 * several statics are shared, so the tests run one at a time.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AchievementsTests
{
    static Dictionary<string, float> sent = BrateZoGameServices.singleton.achievements;

    /// <summary>
    /// Settings wake before achievements, and resetRequested is set before OnEnable so a fresh
    /// component skips loading saved counters. Clearing sent last drops anything enabling itself
    /// reported.
    /// </summary>
    static Achievements Enable(bool fresh, params WorldSettings[] worlds)
    {
        GameSettings settings = new GameSettings();
        settings.worldSettings = worlds;
        settings.SendMessage("Awake");
        Achievements achievements = new Achievements();
        achievements.SendMessage("Awake");
        if (fresh)
            Achievements.resetRequested = true;
        achievements.SendMessage("OnEnable");
        sent.Clear();
        return achievements;
    }

    /// <summary>
    /// Stars alternate by level index, so World(5, 1) gives even levels 5 and odd levels 1 across
    /// its twenty levels.
    /// </summary>
    static WorldSettings World(int evenLevelStars, int oddLevelStars)
    {
        WorldSettings world = new WorldSettings();
        world.levelSettings = new LevelSettings[20];
        for (int i = 0; i < 20; i++)
        {
            world.levelSettings[i] = new LevelSettings();
            world.levelSettings[i].stars = i % 2 == 0 ? evenLevelStars : oddLevelStars;
        }
        return world;
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException for an id that was never sent, failing
    /// the test.
    /// </summary>
    static float Sent(string identifier)
    {
        return sent[GameSettings.gameIDPrefix + identifier];
    }

    [Fact]
    public void CountUnlocksReachedTiersAtOnceAndSendsProgressOnSave()
    {
        Achievements achievements = Enable(true);
        achievements.CansKnocked += 100;
        achievements.CansKnocked += 50;
        Assert.Equal(150, achievements.CansKnocked);
        // The test expects S1 already sent as 101 after 150 cans, while S2 stays unsent until Save
        // reports 6 and S3 reports 1.5.
        Assert.Equal(101f, Sent("S1"));
        Assert.False(sent.ContainsKey(GameSettings.gameIDPrefix + "S2"));
        achievements.Save();
        Assert.Equal(6f, Sent("S2"));
        Assert.Equal(1.5f, Sent("S3"));
    }

    [Fact]
    public void CountersSavedOnDisableAreLoadedOnEnable()
    {
        Achievements first = Enable(true);
        first.CansKnocked = 30;
        first.HitSwitchNo = 4;
        first.NinjaHit = 7;
        first.SendMessage("OnDisable");
        // OnDisable is expected to copy CansKnocked into statsCansKnocked and also to persist the
        // counters that the second Enable(false) reloads.
        Assert.Equal(30, GameSettings.instance.statsCansKnocked);

        Achievements second = Enable(false);
        Assert.Equal(30, second.CansKnocked);
        Assert.Equal(4, second.HitSwitchNo);
        Assert.Equal(7, second.NinjaHit);
    }

    [Fact]
    public void ResetClearsEveryCounterNowOrOnTheNextEnable()
    {
        Achievements live = Enable(true);
        live.CansKnocked = 120;
        live.ThrownBall = 5;
        // With a live instance, RequestReset is expected to zero the counters immediately.
        Achievements.RequestReset();
        Assert.Equal(0, live.CansKnocked);
        Assert.Equal(0, live.ThrownBall);

        live.CansKnocked = 40;
        live.SendMessage("OnDisable");
        // Clearing instance leaves no live component, so the reset must be remembered and applied
        // at the next OnEnable, overriding the 40 saved on disable.
        Achievements.instance = null;
        Achievements.RequestReset();
        Achievements next = Enable(false);
        Assert.Equal(0, next.CansKnocked);
    }

    [Fact]
    public void ForceSendUnlocksFullWorldsAndSendsTheQueueWithThePrefix()
    {
        // World(3, 3) has three stars on every level and World(5, 1) alternates. The test expects
        // FP1 sent at 100, no FP2, and S1 sent as 50 for 50 cans.
        Achievements achievements = Enable(true, World(3, 3), World(5, 1));
        achievements.CansKnocked = 50;
        achievements.ForceSendAchievements();
        Assert.Equal(100f, Sent("FP1"));
        Assert.False(sent.ContainsKey(GameSettings.gameIDPrefix + "FP2"));
        Assert.Equal(50f, Sent("S1"));
    }

    [Fact]
    public void HiddenIsNotQueuedAndLowerValueDoesNotLowerTheQueue()
    {
        Achievements achievements = Enable(true);
        // The true flag marks HIDDEN, which is expected never to be sent; the later TIER report of
        // 20 is expected not to lower the queued 50.
        achievements.reportAchievement("HIDDEN", 5, 10, true);
        achievements.reportAchievement("TIER", 50, 100);
        achievements.reportAchievement("TIER", 20, 100);
        achievements.Save();
        Assert.False(sent.ContainsKey(GameSettings.gameIDPrefix + "HIDDEN"));
        Assert.Equal(50f, Sent("TIER"));
    }
}

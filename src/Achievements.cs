/*
 * Keeps fourteen gameplay counters, saves them in SecurePrefs and turns each change into
 * achievement progress. Each property setter stores its counter and passes it with one or more
 * thresholds to reportAchievement. That method reports a reached threshold at once and queues a
 * progress entry in the shared achievements list. OnEnable loads the counters unless a reset was
 * requested; OnDisable and an application pause call Save, which writes them back and flushes the
 * queue through GameCenterWrapper. ForceSendAchievements rebuilds the whole queue from the current
 * counters, adds per-world star achievements and sends the queue through BrateZoGameServices
 * instead.
 */
using UnityEngine;
using System.Collections.Generic;



public class Achievements : MonoBehaviour
{

    /// <summary>
    /// Queue of pending progress entries, each with an identifier and a percentage, one per
    /// identifier; the setters fill it and SendAchievements or ForceSendAchievements empty it.
    /// </summary>
    List<Achievement> achievements;
	
    /// <summary>
    /// Backing counters for the properties below, read in OnEnable and written in Save under keys
    /// that must match between the two.
    /// </summary>
    int local_ThrownBall = 0;
	int local_CansKnocked = 0;
	int local_ToxicCansKnocked = 0;
	int local_BombHitNo = 0;
	int local_PowershotsNo= 0;
	int local_HitSwitch = 0;
	int local_SpeedyNo = 0;
	int local_PlatesDestroyed = 0;
	int local_ExtraBallsCollected = 0;
	int local_BallsMissed = 0;		
	int local_PropSolidKnocked = 0;		
	int local_PropDestroyed = 0;		
	int local_ObstaclesHit = 0;
	int local_NinjaHit = 0;

	/// <summary>
	/// Set in Awake to the latest instance; RequestReset uses it to reset a live component at once.
	/// </summary>
	public static Achievements instance = null;

	/// <summary>
	/// Lets a reset be requested while no component exists; the next OnEnable then resets instead
	/// of loading, and ResetAchievements clears the flag.
	/// </summary>
	public static bool resetRequested = false;

	void Awake()
	{
        // Created here because OnEnable runs after Awake, and its reset path already queues
        // entries through the setters.
        achievements = new List<Achievement>();
		instance = this;
	}
	
	void OnEnable()
	{		
        if (Achievements.resetRequested)
        {
            ResetAchievements();
        }
        else
        {
            // Missing keys start at 0; the fields are assigned directly, so loading reports and
            // queues nothing.
            local_ThrownBall = SecurePrefs.GetInt("AchThrownBall", 0);
            local_CansKnocked = SecurePrefs.GetInt("AchCansKnocked", 0);
            local_ToxicCansKnocked = SecurePrefs.GetInt("AchToxicCansKnocked", 0);
            local_BombHitNo = SecurePrefs.GetInt("AchBombHitNo", 0);
            local_PowershotsNo = SecurePrefs.GetInt("AchPowershotsNo", 0);
            local_HitSwitch = SecurePrefs.GetInt("AchHitSwitch", 0);
            local_SpeedyNo = SecurePrefs.GetInt("AchSpeedyNo", 0);
            local_PlatesDestroyed = SecurePrefs.GetInt("AchPlatesDestroyed", 0);
            local_ExtraBallsCollected = SecurePrefs.GetInt("AchExtraBallsCollected", 0);
            local_BallsMissed = SecurePrefs.GetInt("AchBallsMissed", 0);
            local_PropSolidKnocked = SecurePrefs.GetInt("AchPropSolidKnocked", 0);
            local_PropDestroyed = SecurePrefs.GetInt("AchPropDestroyed", 0);
            local_ObstaclesHit = SecurePrefs.GetInt("AchObstaclesHit", 0);
            local_NinjaHit = SecurePrefs.GetInt("AchNinjaHit", 0);
        }
	}	
	
	void OnDisable()
	{		
		// Persists the counters and flushes queued progress whenever the component is disabled,
		// which Unity also does before destroying it.
		Save();
	}
	
    void OnApplicationPause(bool pause)
    {
        // Only the move into pause saves; resuming, with pause false, does nothing.
        if (pause)
        {
            Save();
        }
    }

    /// <summary>
    /// Marks a reset and, when a component exists, performs it now; otherwise OnEnable performs it
    /// later.
    /// </summary>
    public static void RequestReset()
    {
        Achievements.resetRequested = true;
		if (instance != null)
			instance.ResetAchievements();
    }

    /// <summary>
    /// Also available from the inspector context menu. The zeros reach SecurePrefs only on the next
    /// Save.
    /// </summary>
    [ContextMenu ("ResetAchievements")]
    public void  ResetAchievements()
    {
        Achievements.resetRequested = false;
        // Each assignment goes through a setter, which also queues a report at zero percent.
        ThrownBall = 0;
        CansKnocked = 0;
        ToxicCansKnocked = 0;
        BombHitNo = 0;
        PowershotsNo = 0;
        HitSwitchNo = 0;
        SpeedyNo = 0;
        PlatesDestroyed = 0;
        ExtraBallsCollected = 0;
        BallsMissed = 0;		
        PropSolidKnocked = 0;		
        PropDestroyed = 0;		
        ObstaclesHit = 0;
        NinjaHit = 0;        
    }

    /// <summary>
    /// Shared pattern for every counter: the getter returns the field, and the setter stores the
    /// value and reports it against each threshold. For example, setting 1000 unlocks PS4 at once
    /// and queues PS5 at about 10 percent.
    /// </summary>
    public int ThrownBall
    {
        get
        {
            return local_ThrownBall;
        }
        set
        {
            local_ThrownBall = value;
            reportAchievement("PS4", value, 1000);
            reportAchievement("PS5", value, 9999);  
        }
    }	

    /// <summary>
    /// Setting 250 unlocks S1 (queued at 250 percent), and queues S2 at 10 percent and S3 at 2.5
    /// percent.
    /// </summary>
    public int CansKnocked
    {
        get
        {
            return local_CansKnocked;
        }
        set
        {
            local_CansKnocked = value;
            reportAchievement("S1", value, 100);
            reportAchievement("S2", value, 2500);
            reportAchievement("S3", value, 10000);
        }
    }	

    public int ToxicCansKnocked
    {
        get
        {
            return local_ToxicCansKnocked;

        }
        set
        {
            local_ToxicCansKnocked = value;
            reportAchievement("TX1", value, 20);
            reportAchievement("TX2", value, 100);
        }
    }	
	
    public int BombHitNo
    {
        get
        {
            return local_BombHitNo;
        }
        set
        {
            local_BombHitNo = value;
            reportAchievement("D1", value, 10);
            reportAchievement("D2", value, 250);
            reportAchievement("D3", value, 1000);
        }
    }	

    public int PowershotsNo
    {
        get
        {
            return local_PowershotsNo;
        }
        set
        {
            local_PowershotsNo = value;
            reportAchievement("PS1", value, 50);
            reportAchievement("PS2", value, 500);
        }
    }	
	
    /// <summary>
    /// Backed by local_HitSwitch and stored under the key AchHitSwitch.
    /// </summary>
    public int HitSwitchNo
    {
        get
        {
            return local_HitSwitch;
        }
        set
        {
            local_HitSwitch = value;
            reportAchievement("B4", value, 100);
        }
    }

    public int SpeedyNo
    {
        get
        {
            return local_SpeedyNo;
        }
        set
        {
            local_SpeedyNo = value;
            reportAchievement("SG1", value, 50);
            reportAchievement("SG2", value, 100);
        }
    }	

    public int PlatesDestroyed
    {
        get
        {
            return local_PlatesDestroyed;
        }
        set
        {
            local_PlatesDestroyed = value;
            reportAchievement("B6", value, 50);
        }
    }

   public int ExtraBallsCollected
   {
       get
       {
           return local_ExtraBallsCollected;
       }
       set
       {
           local_ExtraBallsCollected = value;
            reportAchievement("E1", value, 50);
            reportAchievement("E2", value, 250);
            reportAchievement("E3", value, 1000);
       }
   }

   public int BallsMissed
   {
       get
       {
           return local_BallsMissed;
       }
       set
       {
           local_BallsMissed = value;
            reportAchievement("M1", value, 100);
       }
   }
	
   public int PropSolidKnocked
   {
       get
       {
           return local_PropSolidKnocked;
       }
       set
       {
           local_PropSolidKnocked = value;
            reportAchievement("B3", value, 50);
       }
   }
   
   public int PropDestroyed
   {
       get
       {
           return local_PropDestroyed;
       }
       set
       {
           local_PropDestroyed = value;
            reportAchievement("B1", value, 50);
            reportAchievement("B2", value, 200);
       }
   }
   
   public int ObstaclesHit
   {
       get
       {
           return local_ObstaclesHit;
       }
       set
       {
           local_ObstaclesHit = value;
            reportAchievement("PS3", value, 50);
       }
   }	
   
   public int NinjaHit
   {
       get
       {
           return local_NinjaHit;
       }
       set
       {
           local_NinjaHit = value;
            reportAchievement("B5", value, 200);
       }
   }
   
   /// <summary>
   /// Writes every counter under the keys OnEnable reads, then mirrors the cans count into
   /// GameSettings.instance.statsCansKnocked and flushes the queue. GameSettings.instance is
   /// dereferenced, so it must exist by then.
   /// </summary>
   public void Save()
    {
		SecurePrefs.SetInt("AchThrownBall", local_ThrownBall);
		SecurePrefs.SetInt("AchCansKnocked", local_CansKnocked);
		SecurePrefs.SetInt("AchToxicCansKnocked", local_ToxicCansKnocked);
		SecurePrefs.SetInt("AchBombHitNo", local_BombHitNo);
		SecurePrefs.SetInt("AchPowershotsNo", local_PowershotsNo);
		SecurePrefs.SetInt("AchHitSwitch", local_HitSwitch);
		SecurePrefs.SetInt("AchSpeedyNo", local_SpeedyNo);
		SecurePrefs.SetInt("AchPlatesDestroyed", local_PlatesDestroyed);
		SecurePrefs.SetInt("AchExtraBallsCollected", local_ExtraBallsCollected);
		SecurePrefs.SetInt("AchBallsMissed", local_BallsMissed);
		SecurePrefs.SetInt("AchPropSolidKnocked", local_PropSolidKnocked);
		SecurePrefs.SetInt("AchPropDestroyed", local_PropDestroyed);
		SecurePrefs.SetInt("AchObstaclesHit", local_ObstaclesHit);
		SecurePrefs.SetInt("AchNinjaHit", local_NinjaHit);
        GameSettings.instance.statsCansKnocked = local_CansKnocked;
        SendAchievements();
    }
	
    /// <summary>
    /// Rebuilds all progress from the stored counters and sends it through BrateZoGameServices
    /// rather than GameCenterWrapper.
    /// </summary>
    public void ForceSendAchievements()
    {
        // Emptied first so that only the entries produced by the reassignments below are sent.
        achievements.Clear();
        // Assigning each counter to itself runs its setter, which re-reports reached thresholds
        // and queues fresh percentages without changing any value.
        ThrownBall = local_ThrownBall;
        CansKnocked = local_CansKnocked;
        ToxicCansKnocked = local_ToxicCansKnocked;
        BombHitNo = local_BombHitNo;
        PowershotsNo = local_PowershotsNo;
        HitSwitchNo = local_HitSwitch;
        SpeedyNo = local_SpeedyNo;
        PlatesDestroyed = local_PlatesDestroyed;
        ExtraBallsCollected = local_ExtraBallsCollected;
        BallsMissed = local_BallsMissed;
        PropSolidKnocked = local_PropSolidKnocked;
        PropDestroyed = local_PropDestroyed;
        ObstaclesHit = local_ObstaclesHit;
        NinjaHit = local_NinjaHit;

        for (int i = 0; i < GameSettings.instance.worldSettings.Length; i++)
        {
            WorldSettings world = GameSettings.instance.worldSettings[i];
            if (world != null)
            {
                int stars = 0;
                foreach (LevelSettings level in world.levelSettings)
                {
                    // Each level counts for 0 to 3 stars whatever its stored value, so a world
                    // needs at least 20 levels to reach the 60-star threshold.
                    stars += Mathf.Clamp(level.stars, 0, 3);
                }
                if (stars >= 3 * 20)
                {
                    // Reported directly, not queued; the one-based world number forms the
                    // identifier, so the world at index 0 gives FP1.
                    reportAchievement("FP" + (i + 1));
                }
            }
        }
        foreach (Achievement achieve in achievements)
        {
            BrateZoGameServices.singleton.setAchievement(GameSettings.gameIDPrefix + achieve.identifier, achieve.percentComplete);
        }

        achievements.Clear();
    }

    public void reportAchievement(string identifier, int val, int limit)
    {
        reportAchievement(identifier, val, limit, false);
    }

    /// <summary>
    /// Example with val 30 and limit 20: any queued entry is dropped and the achievement is
    /// reported unlocked. An entry at 150 percent is then added, and a 101 percent report follows.
    /// With limit 100 the same val only queues or raises an entry to 30 percent.
    /// </summary>
    public void reportAchievement(string identifier, int val, int limit, bool hidden)
    {
        if (val >= limit)
        {
            int index = -1;
            for (int i = 0; i < achievements.Count; i++)
            {
                if (achievements[i].identifier == identifier)
                {
                    index = i;
                    break;
                }
            }

            // Removing the old entry lets the entry added below carry the current percentage
            // instead of an older, higher one kept by the max.
            if (index >= 0)
                achievements.RemoveAt(index);
            reportAchievement(identifier);
        }
        bool exists = false;
        // Float arithmetic with no cap, so values past the limit give more than 100.
        float percent = 100.0f * val / limit;
        for (int i = 0; i < achievements.Count; i++)
        {
            Achievement achieve = achievements[i];
            if (achieve.identifier == identifier)
            {
                // Within one queue progress only rises: a lower value leaves the stored percentage
                // as it is.
                achievements[i].percentComplete = Mathf.Max(achieve.percentComplete, percent);
                exists = true;
            }
        }

        // Hidden identifiers are updated only when already queued and are never added here; only
        // the four-argument overload can pass true.
        if (!exists && !hidden)
        {
            Achievement achieve = new Achievement();
            achieve.identifier = identifier;
            achieve.percentComplete = percent;
            achievements.Add(achieve);
        }
        // A completed achievement is also reported straight away at 101 percent, besides its
        // queued entry.
        if (percent >= 100)
        {
            reportAchievement(identifier, 101f);
        }
    }

    /// <summary>
    /// Sends each queued entry with its stored percentage, then empties the queue so each entry is
    /// sent only once.
    /// </summary>
    public void SendAchievements()
    {
        foreach (Achievement achieve in achievements)
        {
            reportAchievement(achieve.identifier, achieve.percentComplete);
        }

        achievements.Clear();
    }	

    /// <summary>
    /// Reports an unlock with no percentage; the identifier gets GameSettings.gameIDPrefix
    /// prepended, as in the percentage overload below.
    /// </summary>
    public void reportAchievement(string identifier)
    {
        GameCenterWrapper.instance.reportAchievement(GameSettings.gameIDPrefix + identifier);
    }
    
    void reportAchievement(string identifier, float percent)
    {
        GameCenterWrapper.instance.reportAchievement(GameSettings.gameIDPrefix + identifier, percent);
    }
}

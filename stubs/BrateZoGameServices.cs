// Stand-in for the game-services backend that receives achievements: it records each percent under
// its id and writes one line.
using System;
using System.Collections.Generic;

public class BrateZoGameServices
{
    public static BrateZoGameServices singleton = new BrateZoGameServices();

    public Dictionary<string, float> achievements = new Dictionary<string, float>();

    public void setAchievement(string id, float percent)
    {
        achievements[id] = percent;
        Console.WriteLine("achievement " + id + " " + percent + "%");
    }
}

/*
 * Holds per-world settings and a cans-knocked statistic, reachable through instance after Awake;
 * each later Awake overwrites instance.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour
{
    public static GameSettings instance = null;

    public static string gameIDPrefix = "game.";

    public int statsCansKnocked = 0;
    public WorldSettings[] worldSettings;

    void Awake()
    {
        instance = this;
    }
}

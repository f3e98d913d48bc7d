/*
 * Measures real seconds between consecutive Updates into the shared static realtimeDelta; Awake
 * seeds the baseline, so the first delta spans time since Awake.
 */
using UnityEngine;

public class GameStatusSingleplayer : MonoBehaviour
{
    public static float realtimeDelta = 0;

    float lastRealtime;

    void Awake()
    {
        lastRealtime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        float now = Time.realtimeSinceStartup;
        realtimeDelta = now - lastRealtime;
        lastRealtime = now;
    }
}

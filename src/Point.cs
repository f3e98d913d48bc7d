/*
 * Holds one sample: a position with z dropped, its time, and position and time deltas.
 */
using UnityEngine;


public class Point
{
    public Vector2 pos;
    public double time;
    public float deltaPosition;
    public float deltaTime;

    public Point(Vector3 p, float t, float delta_pos, float delta_time)
    {
        pos = p;
        time = t;
        deltaPosition = delta_pos;
        deltaTime = delta_time;
    }
}

// Stand-in for the Unity engine, which is not rebuilt: only the members the game's scripts call.
// There is no sound device: playing sets isPlaying where there is a source and writes one line.
using System;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        // Delivers an engine message (Awake, Update, ...) to the component, private methods included.
        public void SendMessage(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value });
        }
    }

    public class ContextMenuAttribute : Attribute
    {
        public ContextMenuAttribute(string itemName)
        {
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2 { x = v.x, y = v.y };
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max)
        {
            return Math.Clamp(value, min, max);
        }

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }
    }

    public static class Time
    {
        static Stopwatch clock = Stopwatch.StartNew();

        public static float realtimeSinceStartup
        {
            get { return (float)clock.Elapsed.TotalSeconds; }
        }
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("play " + clip.name);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("play " + clip.name + " at (" + position.x + ", " + position.y + ", " + position.z + ")");
        }
    }
}

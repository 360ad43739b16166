// Stand-in for the Unity engine, not the engine: the small value types and services the scripts
// call.
using System;
using System.IO;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();
        /// <summary>max excluded; Range(0, 0) is 0.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        /// <summary>The setting PERSISTENT_DATA_PATH, else "persistent" beside the game; the folder exists.</summary>
        public static string persistentDataPath =>
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
                                      ?? Path.Combine(AppContext.BaseDirectory, "persistent")).FullName;
    }

    public class PropertyAttribute : Attribute
    {
    }
}

// Plain stand-in for the Unity engine: time, input, assets, saved preferences, logging and maths.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)Host.time;
        public static float timeSinceLevelLoad => (float)(Host.time - Host.levelLoadTime);
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public static class Input
    {
        /// <summary>
        /// An axis that was never set reads 0 here, while Unity throws for an axis not set up in
        /// its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out var value) ? value : 0;
        public static Vector3 mousePosition => Host.mousePosition;
    }

    public static class Resources
    {
        public static Object Load(string path) => Host.assets.TryGetValue(path, out var asset) ? asset : null;
    }

    // Kept in a text file in the working folder, a key and its value a line.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out var value) ? value : 0;
        /// <summary>
        /// Each change is written to the file at once; Unity keeps changes in memory until
        /// PlayerPrefs.Save or a normal quit.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "\t" + p.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Host.QuitRequested = true;
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2})");
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? new Vector3(x / magnitude, y / magnitude, z / magnitude) : this;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Degrees, turned about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            double h = Math.PI / 360, cx = Math.Cos(x * h), sx = Math.Sin(x * h), cy = Math.Cos(y * h), sy = Math.Sin(y * h), cz = Math.Cos(z * h), sz = Math.Sin(z * h);
            return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
                (float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
        }
    }
}

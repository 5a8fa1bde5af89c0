// Stand-in for the Unity engine (not Unity's code): the value types, yield instructions and static
// services that the scripts in src/ call, with only the members that they use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green { get { return new Color(0, 1, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
        public static Color black { get { return new Color(0, 0, 0, 1); } }

        public override string ToString()
        {
            // Prints one of four colour names when all four channels match exactly, else the raw
            // channels; Unity always prints RGBA numbers.
            foreach (var named in new[] { ("green", green), ("white", white), ("yellow", yellow), ("black", black) })
            {
                if (named.Item2.r == r && named.Item2.g == g && named.Item2.b == b && named.Item2.a == a)
                {
                    return named.Item1;
                }
            }
            return FormattableString.Invariant($"({r}, {g}, {b}, {a})");
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x}, {y}, {z})");
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion operator *(Quaternion p, Quaternion q)
        {
            return new Quaternion(
                p.w * q.x + p.x * q.w + p.y * q.z - p.z * q.y,
                p.w * q.y - p.x * q.z + p.y * q.w + p.z * q.x,
                p.w * q.z + p.x * q.y - p.y * q.x + p.z * q.w,
                p.w * q.w - p.x * q.x - p.y * q.y - p.z * q.z);
        }

        /// <summary>
        /// Turns z degrees about the z axis, then x about the x axis, then y about the y axis.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
        }

        static Quaternion Axis(float degrees, float ax, float ay, float az)
        {
            float half = degrees * MathF.PI / 360;
            return new Quaternion(ax * MathF.Sin(half), ay * MathF.Sin(half), az * MathF.Sin(half), MathF.Cos(half));
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})");
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitUntil
    {
        public Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// From min up to but never max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Simulated seconds since the start: frames passed at Engine.fps.
        /// </summary>
        public static float time
        {
            // Moves in steps of exactly 0.02 s per frame, whatever the real time taken; in Unity
            // it follows real frame durations.
            get { return Engine.frame / (float)Engine.fps; }
        }
    }

    public enum TouchPhase
    {
        Moved
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        /// <summary>
        /// What the start sets for one frame; empty otherwise.
        /// </summary>
        public static Touch[] touches = new Touch[0];
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index)
        {
            // Only stores the index; nothing else changes, unlike Unity, which applies that
            // level's settings.
            level = index;
        }

        public static int GetQualityLevel()
        {
            return level;
        }
    }

    /// <summary>
    /// Keeps its ints as "key=value" lines in a text file at path, so they outlive a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "playerprefs.txt");
        static string loadedPath;
        static Dictionary<string, int> values = new Dictionary<string, int>();

        static void Load()
        {
            if (loadedPath != path)
            {
                loadedPath = path;
                values.Clear();
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        string[] pair = line.Split('=');
                        values[pair[0]] = int.Parse(pair[1]);
                    }
                }
            }
        }

        public static int GetInt(string key)
        {
            Load();
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Load();
            values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            // Rewrites the whole file on every SetInt; Unity keeps changes in memory until Save or
            // quit.
            File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}

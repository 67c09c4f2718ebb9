// Stand-in for the Unity engine: vectors, colours and the engine's static services.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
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

        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 down => new Vector3(0, -1, 0);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            float part = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * part, current.y + dy * part, current.z + dz * part);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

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

        public static Color red => new Color(1, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        A, D, S, W, Space, Escape, UpArrow, DownArrow, RightArrow, LeftArrow
    }

    public static class Input
    {
        internal static KeyCode? down;
        internal static KeyCode? next;

        /// <summary>
        /// Only one key can be down in a frame: the last one given to Host.Press before the step.
        /// Unity reports each key pressed that frame.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return down == key;
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    // Kept in memory only.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        public static float GetFloat(string key, float defaultValue)
        {
            return values.TryGetValue(key, out object value) ? (float)value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out object value) ? (int)value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Only sets the flag; frames and the command loop go on until they check it, whereas
        /// Unity's Quit closes the player.
        /// </summary>
        public static void Quit()
        {
            Host.hasQuit = true;
        }
    }

    public class Camera
    {
        public static Camera main { get; } = new Camera();

        // Orthographic at (0, 0, -10), size 5, aspect 16:9.
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return new Vector3((position.x - 0.5f) * 10 * 16 / 9, (position.y - 0.5f) * 10, position.z - 10);
        }
    }
}

// Stand-in for Unity (not on these machines): its static services, fed by the frame loop (Engine).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate { get; set; } = 60;

        // Ends the run: the loop stops at the end of this frame.
        public static void Quit()
        {
            Engine.hasQuit = true;
        }
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 600;
    }

    public static class Input
    {
        public static bool GetKeyDown(string name)
        {
            return Engine.pressed.Contains(name);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return Engine.pressed.Contains(buttonName);
        }
    }

    public static class Time
    {
        internal static double now;

        // Game time at the start of this frame: it stands still while timeScale is 0.
        public static float time => (float)Time.now;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Random
    {
        private static readonly System.Random source = new System.Random();

        public static int Range(int min, int max)
        {
            return Random.source.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)Random.source.NextDouble() * (max - min);
        }
    }

    public struct RaycastHit
    {
    }

    public static class Physics
    {
        // True when the ray, within maxDistance, passes through a sphere collider of an active object.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 along = direction * (1f / direction.magnitude);
            foreach (GameObject target in Engine.scene)
            {
                SphereCollider sphere = target.GetComponent<SphereCollider>();
                if (sphere == null || !target.activeInHierarchy)
                    continue;
                Vector3 centre = target.transform.position + target.transform.rotation * sphere.center;
                float nearest = Math.Clamp(Vector3.Dot(centre - origin, along), 0f, maxDistance);
                if ((origin + along * nearest - centre).magnitude <= sphere.radius)
                    return true;
            }
            return false;
        }
    }

    public static class Debug
    {
        // There is no renderer: nothing is drawn.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    // Ints kept in a file in the working folder, so that they outlive the program.
    public static class PlayerPrefs
    {
        private const string File = "PlayerPrefs.txt";
        internal static Dictionary<string, int> values;

        private static Dictionary<string, int> Values => PlayerPrefs.values ??= System.IO.File.Exists(PlayerPrefs.File) ? System.IO.File.ReadAllLines(PlayerPrefs.File).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return PlayerPrefs.Values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.Values[key] = value;
        }

        public static void Save()
        {
            System.IO.File.WriteAllLines(PlayerPrefs.File, PlayerPrefs.Values.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }
}

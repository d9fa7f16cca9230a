// A plain stand-in for the Unity engine's static services, with only the members that the game's
// scripts, example/ and tests/ call. The host (example/) sets the screen and the input for each
// frame and reads the level asked for.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public static class SystemInfo
    {
        /// <summary>There is no renderer here, so there is no shadow support.</summary>
        public static bool supportsShadows { get { return false; } }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Application
    {
        /// <summary>The level last asked for, -1 while none has been; nothing is loaded here.</summary>
        public static int levelAsked = -1;

        public static void LoadLevel(int index)
        {
            levelAsked = index;
        }
    }

    public static class Input
    {
        /// <summary>The keys held this frame, set by the host.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !heldBefore.Contains(key);
        }
    }

    public enum KeyCode
    {
        A,
        D,
        F,
        G,
        S,
        W,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow,
        Escape
    }
}

// Stand-in for the Unity engine's static services (not the engine itself): input that the host
// sets before a frame, time, a seedable random source and the console, with only the members that
// src/ and the example call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { R }

    public static class Input
    {
        static readonly HashSet<int> held = new HashSet<int>(), pressed = new HashSet<int>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>Screen pixels; set by the host.</summary>
        public static Vector3 mousePosition { get; set; }

        /// <summary>This frame's scroll; set by the host, cleared after the frame.</summary>
        public static Vector2 mouseScrollDelta { get; set; }

        public static bool GetMouseButton(int button) => held.Contains(button);
        public static bool GetMouseButtonDown(int button) => pressed.Contains(button);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

        /// <summary>Host: the button goes down this frame and stays held until released.</summary>
        public static void PressMouseButton(int button) { held.Add(button); pressed.Add(button); }
        public static void ReleaseMouseButton(int button) { held.Remove(button); }
        public static void PressKey(KeyCode key) { keys.Add(key); }
        public static void SetAxisRaw(string axisName, float value) { axes[axisName] = value; }

        internal static void EndFrame()
        {
            pressed.Clear();
            keys.Clear();
            mouseScrollDelta = Vector2.zero;
        }

        internal static void Clear()
        {
            EndFrame();
            held.Clear();
            axes.Clear();
            mousePosition = default(Vector3);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;

        /// <summary>The one step a frame, in FixedUpdate and Update alike.</summary>
        public static float deltaTime => fixedDeltaTime * timeScale;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) { rng = new System.Random(seed); }

        /// <summary>min to max - 1.</summary>
        public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;

        /// <summary>min to max, both ends included.</summary>
        public static float Range(float min, float max) => min + (max - min) * (float)(rng.Next() / (double)(int.MaxValue - 1));
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        /// <summary>Standard output has no console to clear.</summary>
        public static void ClearDeveloperConsole() { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}

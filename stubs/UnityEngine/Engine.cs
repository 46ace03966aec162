// Stand-in for the Unity engine: its static services, kept in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Set by FrameLoop.Step for each frame.</summary>
        public static float deltaTime;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => ints[key] = value;

        public static int GetInt(string key) => ints.GetValueOrDefault(key);
    }

    public static class Application
    {
        public static string loadedLevelName = string.Empty;

        /// <summary>Takes effect at the end of the frame: the scene's objects are dropped.</summary>
        public static void LoadLevel(string name) => FrameLoop.levelToLoad = name;
    }

    public static class Screen
    {
        /// <summary>Set by the host.</summary>
        public static int height = 640;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

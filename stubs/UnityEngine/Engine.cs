// Stand-in for the Unity engine's services (Time, Input, Screen, Cursor, Camera, Application, PlayerPrefs,
// Resources, Random, Debug). The host sets Input's pointer, button, released keys and touches for the
// next frame; Application records what the browser and Quit were asked.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static int frame;

        /// <summary>
        /// Fixed at 1/60 s in this stub, unlike Unity, where deltaTime is the measured length of
        /// the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
        public static float time => frame / 60f;
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static bool held, wasHeld;

        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static readonly List<KeyCode> keysUp = new List<KeyCode>();
        public static readonly List<Touch> touches = new List<Touch>();

        internal static bool down => held && !wasHeld;

        internal static void Next()
        {
            wasHeld = held;
            held = mouseHeld;
        }

        internal static void Reset()
        {
            held = wasHeld = mouseHeld = false;
            mousePosition = Vector3.zero;
            keysUp.Clear();
            touches.Clear();
        }

        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && wasHeld && !held;
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    // An orthographic camera at (0, 0, -10) of size 5.
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            new Vector3((p.x / Screen.width * 2 - 1) * 5f * Screen.width / Screen.height, (p.y / Screen.height * 2 - 1) * 5f, p.z - 10);
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }
        public static string openedURL { get; private set; }
        public static bool quitAsked { get; private set; }

        // The scene's objects end at the frame's end, but those kept by DontDestroyOnLoad.
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Host.loading = true;
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Console.WriteLine("OpenURL: " + url);
        }

        public static void Quit()
        {
            quitAsked = true;
            Console.WriteLine("Quit");
        }

        internal static void Reset()
        {
            loadedLevel = 0;
            openedURL = null;
            quitAsked = false;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only in this stub, so every value is lost when the process ends, unlike
        /// Unity, which saves PlayerPrefs to disk.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Resources
    {
        // An AudioClip named after the file Resources/<path>.* beside the program, else null.
        public static Object Load(string path, Type type)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string name = Path.GetFileName(path);
            // The type argument is ignored here and any hit gives an AudioClip, unlike Unity,
            // which returns an asset of the asked type.
            return Directory.Exists(dir) && Directory.GetFiles(dir, name + ".*").Length > 0 ? new AudioClip { name = name } : null;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

// Stand-in for the Unity engine: Application, Time, PlayerPrefs, Input, Screen, Random, Debug, Camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum SystemLanguage { English, Russian, German, French, Spanish, Unknown }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";
        /// <summary>Set by the host; reachable by default.</summary>
        public static NetworkReachability internetReachability { get; set; }
        /// <summary>Set by the host; English by default.</summary>
        public static SystemLanguage systemLanguage { get; set; }
        /// <summary>The last address OpenURL was given.</summary>
        public static string openedURL { get; private set; }
        public static bool quitCalled { get; private set; }

        internal static void Reset()
        {
            loadedLevel = 0;
            loadedLevelName = "";
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            systemLanguage = SystemLanguage.English;
            openedURL = null;
            quitCalled = false;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
            openedURL = url;
        }

        public static void Quit() { quitCalled = true; }

        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }

        static Application() { Reset(); }
    }

    public static class Time
    {
        /// <summary>The frame's length times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the process and are never saved, unlike Unity,
        /// which keeps PlayerPrefs on disk between runs.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static string GetString(string key) { return prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
        /// <summary>For the host: the keyboard's axis value.</summary>
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, so every run draws the same sequence unless InitState is called; Unity
        /// seeds its generator differently at each launch.
        /// </summary>
        static System.Random rng = new System.Random(0);

        public static void InitState(int seed) { rng = new System.Random(seed); }
        /// <summary>The maximum is exclusive.</summary>
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// Draws nothing, unlike Unity, which shows the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Host.Active<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }
    }
}

// Stand-in for the Unity engine (not rebuilt here): input, saved preferences, the data folder,
// JSON and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>One finger (mouse button 0) on a 1080 x 1920 screen, origin bottom left, and keys.</summary>
    public static class Input
    {
        internal static bool finger, fingerLastFrame;
        internal static KeyCode? pressed, down, up;
        static Vector3 fingerAt;

        public static Vector3 mousePosition => fingerAt;
        public static bool GetMouseButtonDown(int button) => button == 0 && finger && !fingerLastFrame;
        public static bool GetMouseButton(int button) => button == 0 && finger;
        public static bool GetKeyDown(KeyCode key) => down == key;
        public static bool GetKeyUp(KeyCode key) => up == key;

        internal static void Touch(float x, float y)
        {
            finger = true;
            fingerAt = new Vector3(x, y, 0);
        }

        internal static void BeginFrame()
        {
            up = down;
            down = pressed;
            pressed = null;
        }

        internal static void EndFrame() => fingerLastFrame = finger;

        internal static void Clear()
        {
            finger = fingerLastFrame = false;
            pressed = down = up = null;
        }
    }

    /// <summary>Kept in playerprefs.json in Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        internal class Data
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        internal static Data data;
        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        static Data Prefs
        {
            get
            {
                if (data == null)
                    data = File.Exists(FilePath) ? JsonUtility.FromJson<Data>(File.ReadAllText(FilePath)) : new Data();
                return data;
            }
        }

        static void Save() => File.WriteAllText(FilePath, JsonUtility.ToJson(Prefs));

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Prefs.ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Prefs.strings.TryGetValue(key, out string v) ? v : defaultValue;
        public static bool HasKey(string key) => Prefs.ints.ContainsKey(key) || Prefs.strings.ContainsKey(key);

        public static void SetInt(string key, int value)
        {
            Prefs.strings.Remove(key);
            Prefs.ints[key] = value;
            // Each change is written to the file at once; Unity keeps changes in memory until
            // PlayerPrefs.Save or the application quits.
            Save();
        }

        public static void SetString(string key, string value)
        {
            Prefs.ints.Remove(key);
            Prefs.strings[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            data = new Data();
            Save();
        }
    }

    public static class Application
    {
        /// <summary>The folder named by GAME_DATA_DIR, else PlayerData beside the program.</summary>
        public static string persistentDataPath =>
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("GAME_DATA_DIR") is string dir && dir != ""
                ? dir : Path.Combine(AppContext.BaseDirectory, "PlayerData")).FullName;

        public static void OpenURL(string url) => Debug.Log("Device: open " + url);
        /// <summary>
        /// Only records the call; Unity closes the player.
        /// </summary>
        public static void Quit() => Host.QuitCalled = true;
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// System.Text.Json writes dictionaries and public properties too, which Unity's
        /// JsonUtility leaves out.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
    }
}

// Stand-in for the Unity engine: PlayerPrefs, Debug, Time, Application, SystemInfo, Screen and
// Resources.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(Host.PrefsPath))
                    {
                        var saved = JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(Host.PrefsPath));
                        foreach (var pair in saved)
                        {
                            values[pair.Key] = pair.Value is long l ? (int)l : pair.Value is double d ? (float)d : pair.Value;
                        }
                    }
                }
                return values;
            }
        }

        static T Get<T>(string key, T defaultValue)
        {
            return Values.TryGetValue(key, out var value) && value is T t ? t : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            File.WriteAllText(Host.PrefsPath, JsonConvert.SerializeObject(Values, Formatting.Indented));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Write(message == null ? "Null" : message.ToString(), false);
        }

        public static void LogError(object message)
        {
            Host.Write(message == null ? "Null" : message.ToString(), true);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum SystemLanguage
    {
        Japanese,
        English,
        Chinese,
        Korean,
        Unknown
    }

    public static class Application
    {
        /// <summary>
        /// This is a fixed name here, while Unity returns the product name set in the player
        /// settings.
        /// </summary>
        public static string productName { get { return "TableTennis3D"; } }
        public static string version { get { return Host.Version; } }
        public static SystemLanguage systemLanguage { get { return Host.Language; } }
        /// <summary>
        /// This is always true here, while Unity returns false outside play mode in the editor.
        /// </summary>
        public static bool isPlaying { get { return true; } }

        /// <summary>
        /// In this stub the URL is only recorded in Host.OpenedUrls and logged, while Unity hands
        /// it to the system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            Host.OpenedUrls.Add(url);
            Debug.Log("OpenURL: " + url);
        }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "Stand-in device"; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed at 1080 by 1920 unless Host changes them, while Unity reports the real
        /// screen size.
        /// </summary>
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> Prefabs = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type type)
        {
            if (Prefabs.TryGetValue(path, out var prefab) && type.IsInstanceOfType(prefab)) return prefab;
            string key = type.FullName + ":" + path;
            if (assets.TryGetValue(key, out var loaded)) return loaded;
            Object asset = null;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (typeof(ScriptableObject).IsAssignableFrom(type) && File.Exists(file))
            {
                var so = ScriptableObject.CreateInstance(type);
                JsonUtility.FromJsonOverwrite(File.ReadAllText(file), so);
                asset = so;
            }
            else if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Font))
            {
                // Missing art and sound are blank placeholders.
                asset = (Object)Activator.CreateInstance(type);
            }
            if (asset == null) return null;
            asset.name = Path.GetFileName(path);
            assets[key] = asset;
            return asset;
        }
    }
}

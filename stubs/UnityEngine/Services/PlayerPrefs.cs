// Stand-in of the Unity engine: PlayerPrefs, kept in PlayerPrefs.json under
// Application.persistentDataPath and written through on every change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static readonly object s_Lock = new object();
        static Store s_Store;
        static string s_Path;

        static Store Current
        {
            get
            {
                // The prefs live in a JSON file in the data folder, read again whenever that
                // folder changes; Unity keeps PlayerPrefs in a per-platform store, such as the
                // registry on Windows.
                var path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (s_Store == null || s_Path != path)
                {
                    s_Path = path;
                    s_Store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) ?? new Store() : new Store();
                }
                return s_Store;
            }
        }

        static void Write()
        {
            var tmp = s_Path + ".tmp";
            File.WriteAllText(tmp, JsonSerializer.Serialize(s_Store));
            File.Move(tmp, s_Path, true);
        }

        static void Set<T>(Func<Store, Dictionary<string, T>> table, string key, T value)
        {
            lock (s_Lock)
            {
                var s = Current;
                s.ints.Remove(key); s.floats.Remove(key); s.strings.Remove(key);
                table(s)[key] = value;
                Write();
            }
        }

        static T Get<T>(Func<Store, Dictionary<string, T>> table, string key, T defaultValue)
        {
            lock (s_Lock) return table(Current).TryGetValue(key, out var v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(s => s.ints, key, value); }
        public static int GetInt(string key) { return Get(s => s.ints, key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(s => s.ints, key, defaultValue); }
        public static void SetFloat(string key, float value) { Set(s => s.floats, key, value); }
        public static float GetFloat(string key) { return Get(s => s.floats, key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(s => s.floats, key, defaultValue); }
        public static void SetString(string key, string value) { Set(s => s.strings, key, value ?? ""); }
        public static string GetString(string key) { return Get(s => s.strings, key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(s => s.strings, key, defaultValue); }

        /// <summary>
        /// Does nothing because each Set has already written the file; in Unity, Save writes
        /// pending changes to disk.
        /// </summary>
        public static void Save() { }
    }
}

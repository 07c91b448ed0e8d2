// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in a JSON file that the host names.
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

        static Store store = new Store();
        static string path;

        /// <summary>Reads the prefs from the file, or starts empty where there is none; Save writes them back there.</summary>
        public static void Load(string file)
        {
            path = file;
            store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
        }

        public static void Save()
        {
            if (path != null) File.WriteAllText(path, JsonSerializer.Serialize(store));
        }

        public static int GetInt(string key, int defaultValue = 0) => store.ints.TryGetValue(key, out int v) ? v : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f) => store.floats.TryGetValue(key, out float v) ? v : defaultValue;

        public static string GetString(string key, string defaultValue = "") => store.strings.TryGetValue(key, out string v) ? v : defaultValue;

        public static void SetInt(string key, int value) => store.ints[key] = value;

        public static void SetFloat(string key, float value) => store.floats[key] = value;

        public static void SetString(string key, string value) => store.strings[key] = value;
    }
}

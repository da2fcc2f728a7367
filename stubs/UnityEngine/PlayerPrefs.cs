// Stands in for the Unity engine: preferences, saved in a file beside the program, and JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {

    public static class PlayerPrefs {

        static string						s_path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static Dictionary<string, string>	s_values = File.Exists(s_path)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(s_path))
            : new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return s_values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            s_values[key] = value;
        }

        /// <summary>
        /// Only this call writes the file; Unity also saves preferences when the application quits.
        /// </summary>
        public static void Save()
        {
            File.WriteAllText(s_path, JsonSerializer.Serialize(s_values));
        }

        public static void DeleteAll()
        {
            s_values.Clear();
        }
    }

    public static class JsonUtility {

        /// <summary>
        /// Properties are serialized here too; Unity's JsonUtility takes only fields.
        /// </summary>
        static JsonSerializerOptions	s_options = new JsonSerializerOptions { IncludeFields = true, IgnoreReadOnlyProperties = true };

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, s_options);
        }

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), s_options);
        }
    }
}

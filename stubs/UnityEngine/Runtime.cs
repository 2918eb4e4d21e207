// Stand-in for the engine: time, input, logging, the device, saved preferences and resources.
// The host (Host.cs) advances time and sets the input of each frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        internal static double scaledTime;
        internal static double unscaledTime;

        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time => (float)scaledTime;
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode
    {
        B = 98,
        C = 99,
        H = 104,
        T = 116,
        X = 120
    }

    public static class Input
    {
        internal static bool mouseDown;
        internal static bool mouseUp;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        public static bool GetMouseButton(int button) => button == 0 && mouseDown;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("[log] " + message);
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
    }

    /// <summary>
    /// The device: vibrations are counted, not felt.
    /// </summary>
    public static class Handheld
    {
        public static int vibrations;

        public static void Vibrate() => vibrations++;
    }

    public static class RenderSettings
    {
        public static Color fogColor;
    }

    /// <summary>
    /// In memory. A key keeps the type it was last set with; read as the other type it gives that
    /// type's default, 0 or "".
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    /// <summary>
    /// Loads from the Resources folder copied beside the program: a TextAsset from a text file of
    /// that name, a ScriptableObject from a JSON file of its public fields.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            string name = Path.GetFileName(path);
            if (!Directory.Exists(folder))
                return null;
            foreach (string file in Directory.GetFiles(folder, name + ".*"))
            {
                if (typeof(T) == typeof(TextAsset) || typeof(T) == typeof(Object))
                    return (T)(Object)new TextAsset { name = name, text = File.ReadAllText(file) };
                if (typeof(ScriptableObject).IsAssignableFrom(typeof(T)) && file.EndsWith(".json"))
                    return (T)(Object)ReadFields(typeof(T), File.ReadAllText(file), name);
            }
            return null;
        }

        static Object ReadFields(Type type, string json, string name)
        {
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = name;
            var options = new JsonSerializerOptions { IncludeFields = true };
            using JsonDocument document = JsonDocument.Parse(json);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (document.RootElement.TryGetProperty(field.Name, out JsonElement element))
                    field.SetValue(asset, element.Deserialize(field.FieldType, options));
            }
            return asset;
        }
    }
}

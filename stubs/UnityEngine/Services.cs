// Stand-in for Unity's services: Debug, PlayerPrefs, Resources, JsonUtility, Application, Screen, SystemInfo, Handheld, assets and audio.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Each log is one line on standard output.</summary>
    public static class Debug
    {
        static void Write(string prefix, object message)
        {
            string text = (message == null ? "Null" : message.ToString()).Replace("\r", "").Replace("\n", " | ");
            Console.WriteLine(prefix + text);
        }

        public static void Log(object message) => Write(string.Empty, message);
        public static void LogWarning(object message) => Write("WARNING: ", message);
        public static void LogError(object message) => Write("ERROR: ", message);
        public static void LogException(Exception exception) => Write("ERROR: ", exception);
    }

    /// <summary>Keeps its keys in PlayerPrefs.json under Application.persistentDataPath, written through on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> prefs;

        static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, JsonElement> all
        {
            get
            {
                if (prefs == null)
                {
                    prefs = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)) : new Dictionary<string, JsonElement>();
                }
                return prefs;
            }
        }

        static void Set(string key, object value)
        {
            all[key] = JsonSerializer.SerializeToElement(value);
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(file, JsonSerializer.Serialize(all));
        }

        public static bool HasKey(string key) => all.ContainsKey(key);
        public static void SetString(string key, string value) => Set(key, value);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        public static string GetString(string key, string defaultValue = "") =>
            all.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) =>
            all.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f) =>
            all.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;

        /// <summary>
        /// Does nothing here, since each set has already rewritten the file; in Unity, Save is what
        /// writes changed prefs to disk.
        /// </summary>
        public static void Save() { }
    }

    /// <summary>Loads from Application.dataPath/Resources: hierarchy files as prefabs, text files as TextAssets, blank placeholders as art; null where nothing is there.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path, Type type)
        {
            string key = type.Name + ":" + path;
            if (cache.TryGetValue(key, out Object cached)) return cached;
            string full = Path.Combine(Application.dataPath, "Resources", path);
            string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
            Object asset = null;
            if (Directory.Exists(dir))
            {
                foreach (string f in Directory.GetFiles(dir, name + ".*"))
                {
                    if (Path.GetFileNameWithoutExtension(f) != name) continue;
                    bool prefab = f.EndsWith(".hierarchy");
                    if (type == typeof(GameObject))
                    {
                        if (prefab) asset = Hierarchy.Load(f, false)[0];
                    }
                    else if (!prefab && type == typeof(TextAsset))
                    {
                        asset = new TextAsset(File.ReadAllText(f));
                    }
                    else if (!prefab && type != typeof(TextAsset) && typeof(Object).IsAssignableFrom(type))
                    {
                        asset = (Object)Activator.CreateInstance(type, true);
                    }
                    if (asset != null) break;
                }
            }
            if (asset != null) asset.name = name;
            cache[key] = asset;
            return asset;
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Public properties are written and read here as well as public fields; Unity's
        /// JsonUtility handles fields only (public ones and those marked SerializeField) and skips
        /// properties.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate { get; set; } = -1;
        public static bool isPlaying => true;
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');

        public static string persistentDataPath
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                return string.IsNullOrEmpty(env) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "DQGame") : env;
            }
        }

        /// <summary>From the LANG setting: zh_CN is Simplified Chinese, zh_* other Chinese, else English.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
                if (lang.StartsWith("zh_CN")) return SystemLanguage.ChineseSimplified;
                return lang.StartsWith("zh") ? SystemLanguage.ChineseTraditional : SystemLanguage.English;
            }
        }

        /// <summary>The player ends after this frame, once OnApplicationQuit has run.</summary>
        public static void Quit() { Player.quitRequested = true; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed here at 1080 by 1920 and 480 dpi, whatever the display; Unity reports the real
        /// screen or window.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
        public static float dpi => 480f;
    }

    public static class SystemInfo
    {
        /// <summary>A hash of the machine id, so it stays the same on this machine.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                string id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
                byte[] hash = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(id));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }
    }

    public static class Handheld
    {
        /// <summary>
        /// Only logs a line here; Unity vibrates the device on handheld platforms.
        /// </summary>
        public static void Vibrate() => Debug.Log("[Device] Vibrate");
    }

    public enum ColorSpace { Uninitialized = -1, Gamma = 0, Linear = 1 }

    public static class QualitySettings
    {
        /// <summary>
        /// Always Gamma here; Unity reports the colour space set for the project.
        /// </summary>
        public static ColorSpace activeColorSpace => ColorSpace.Gamma;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public class Texture : Object { }

    public class RenderTexture : Texture { }

    public class Sprite : Object { }

    public class Font : Object { }

    public class AudioClip : Object { }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly List<string> ids = new List<string>();

        /// <summary>There is no renderer: every name gives that shader, the same object each time.</summary>
        public static Shader Find(string name)
        {
            if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
            return s;
        }

        public static int PropertyToID(string name)
        {
            if (!ids.Contains(name)) ids.Add(name);
            return ids.IndexOf(name);
        }

        internal static string NameOf(int id) => ids[id];
    }

    /// <summary>Colour and a store of float, colour, vector and texture properties.</summary>
    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        internal Material() { }
        public Material(Shader shader) { this.shader = shader; name = shader == null ? string.Empty : shader.name; }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public void SetFloat(string name, float value) => properties[name] = value;
        public void SetFloat(int nameID, float value) => properties[Shader.NameOf(nameID)] = value;
        public void SetColor(string name, Color value) => properties[name] = value;
        public void SetVector(string name, Vector4 value) => properties[name] = value;
        public void SetTexture(string name, Texture value) => properties[name] = value;
        public float GetFloat(string name) => properties.TryGetValue(name, out object v) ? (float)v : 0f;
        public Color GetColor(string name) => properties.TryGetValue(name, out object v) ? (Color)v : Color.white;
        public Vector4 GetVector(string name) => properties.TryGetValue(name, out object v) ? (Vector4)v : default(Vector4);
        public Texture GetTexture(string name) => properties.TryGetValue(name, out object v) ? (Texture)v : null;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Plays nothing here and only logs the clip's name; Unity plays the clip through this
        /// source.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => Debug.Log("[Audio] PlayOneShot " + (clip ? clip.name : "null"));
    }

    public class WWWForm { }

    /// <summary>There is no network here: a request ends at once with an error.</summary>
    public class WWW : CustomYieldInstruction
    {
        public WWW(string url, WWWForm form) { error = "No network: " + url; }

        public string error { get; }
        public string text => string.Empty;
        public override bool keepWaiting => false;
    }
}

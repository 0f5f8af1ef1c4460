// Stand-in for the Unity engine's services: PlayerPrefs, Resources, Application, Input, Time,
// Camera, SystemInfo, Debug, math and value types, textures and sprites, WWW and JsonUtility.
// Settings a device would report are settable here for the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>Values held in memory; Save keeps nothing more.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void Save() { }
    }

    public class TextAsset : Object
    {
        public TextAsset(byte[] bytes) { this.bytes = bytes; }
        public byte[] bytes { get; }
        public string text { get { return new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF'); } }
    }

    /// <summary>Reads the Resources folder beside the built assembly; a missing path or wrong type gives null.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly string[] extensions = { ".prefab", ".png", ".txt", ".json", ".bytes" };

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type type)
        {
            string root = Path.Combine(Path.GetDirectoryName(typeof(Resources).Assembly.Location), "Resources");
            foreach (var ext in extensions)
            {
                string file = Path.Combine(root, path + ext);
                if (!File.Exists(file)) continue;
                if (!cache.TryGetValue(file, out var asset)) cache[file] = asset = Read(file, ext, type);
                if (type.IsInstanceOfType(asset)) return asset;
                if (ext == ".png" && type == typeof(Texture2D)) return ((Sprite)asset).texture;
            }
            return null;
        }

        static Object Read(string file, string ext, Type type)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            byte[] bytes = File.ReadAllBytes(file);
            // A prefab yields only a new GameObject named after the file, without the components
            // and children Unity would load from it.
            if (ext == ".prefab") return new GameObject(name, false);
            if (ext == ".png")
            {
                var tex = new Texture2D(1, 1);
                tex.LoadImage(bytes);
                var sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                sprite.name = name;
                return sprite;
            }
            return new TextAsset(bytes) { name = name };
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum SystemLanguage { English, Portuguese, Spanish, French, Italian, German, Unknown }

    public static class Application
    {
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        /// <summary>
        /// Only records the URL for the host, whereas Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Host.OpenedURLs.Add(url); }
        public static void Quit() { Host.Quit(); }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get; set; } = "Stand-in Phone";
    }

    public sealed class Camera : Object
    {
        public float aspect = 16f / 9f;
        /// <summary>
        /// Always this one object with a fixed 16:9 aspect, whereas Unity returns the first enabled
        /// camera tagged MainCamera, or null.
        /// </summary>
        public static Camera main { get; } = new Camera();
    }

    public enum KeyCode { None, A, F, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
        /// <summary>
        /// Always the zero vector, unlike Unity, which reports the pointer's position in pixels.
        /// </summary>
        public static Vector3 mousePosition { get { return new Vector3(); } }
    }

    public static class Time
    {
        /// <summary>
        /// Stays at what the host sets, whereas Unity advances it every frame on its own.
        /// </summary>
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1f, 1f, 1f); } }
        public static Color cyan { get { return new Color(0f, 1f, 1f); } }
    }

    public enum TextureFormat { ARGB32, RGBA32 }

    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

        /// <summary>Takes the size from a PNG header; false for other data.</summary>
        public bool LoadImage(byte[] data)
        {
            // Only the PNG header is read and no pixels are decoded, whereas Unity's LoadImage
            // also accepts JPG and fills the texture with the image.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        /// <summary>
        /// The pivot is dropped here, whereas Unity keeps it on the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
    }

    public class Renderer : Component { }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] Sprite m_Sprite;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    /// <summary>Posts the form at once (HttpClient, which honours the proxy settings); a yield instruction until done.</summary>
    public class WWW : CustomYieldInstruction
    {
        readonly Task task;
        public string error { get; private set; }
        public string text { get; private set; } = "";
        public bool isDone { get { return task.IsCompleted; } }
        public override bool keepWaiting { get { return !isDone; } }

        public WWW(string url, WWWForm form) { task = Post(url, form); }

        async Task Post(string url, WWWForm form)
        {
            try
            {
                using (var client = new HttpClient())
                using (var response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields)))
                {
                    text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e) { error = e.Message; }
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Uses System.Text.Json, so private fields marked SerializeField stay unset and public
        /// properties are filled, the reverse of Unity's JsonUtility.
        /// </summary>
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true }); }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>The scripts name this namespace in a using line and call nothing in it.</summary>
    internal static class NamespaceInUse { }
}

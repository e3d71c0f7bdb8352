// Stand-in for UnityEngine's runtime services: Time (driven by Loop), Debug (to standard error),
// Input (set by the start or a test), PlayerPrefs (kept in one file), Application, Screen,
// Random, Mathf, Handheld, ScreenCapture and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, unscaledTime, unscaledDeltaTime, timeScale = 1f, fixedDeltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception ex) { Console.Error.WriteLine("Exception: " + ex); }
    }

    /// <summary>
    /// Only these keys exist here, numbered from zero in this order. A cast to int therefore gives
    /// other values than Unity's KeyCode, where Space is 32.
    /// </summary>
    public enum KeyCode { None, Space, A, T, CapsLock, Escape, Return }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool anyKeyDown { get { return down.Count > 0 || touches.Exists(t => t.phase == TouchPhase.Began); } }

        /// <summary>Stand-in only: puts one finger on the screen for the next frames.</summary>
        public static void SetTouch(TouchPhase phase, Vector2 position)
        {
            touches.Clear();
            touches.Add(new Touch { phase = phase, position = position });
        }
        /// <summary>Stand-in only: the key goes down (or up) in the next frame.</summary>
        public static void Press(KeyCode key, bool isDown = true) { (isDown ? down : up).Add(key); }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            for (int i = 0; i < touches.Count; i++)
            {
                Touch t = touches[i];
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) { touches.RemoveAt(i--); continue; }
                if (t.phase == TouchPhase.Began) t.phase = TouchPhase.Stationary;
                touches[i] = t;
            }
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                return values;
            }
        }

        /// <summary>Stand-in only: forgets the values read, so the next read comes from the file again.</summary>
        public static void Reload() { values = null; }

        /// <summary>
        /// Each set rewrites the whole file at once. Unity keeps changes in memory until Save is
        /// called or the player quits.
        /// </summary>
        static void Set(string key, string value) { Values[key] = value; Save(); }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
        /// <summary>
        /// Each entry is one line of the file, so newlines become spaces here. Unity's SetString
        /// keeps the string as given.
        /// </summary>
        public static void SetString(string key, string value) { Set(key, value.Replace('\n', ' ')); }
        public static int GetInt(string key, int defaultValue = 0)
        {
            string v; int r;
            return Values.TryGetValue(key, out v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out r) ? r : defaultValue;
        }
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string v; float r;
            return Values.TryGetValue(key, out v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out r) ? r : defaultValue;
        }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in Values) lines.Add(kv.Key + "\t" + kv.Value);
            File.WriteAllLines(FilePath, lines);
        }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, French, German, Japanese, Portuguese, Russian, Spanish }

    public static class Application
    {
        /// <summary>
        /// This value, like internetReachability below, is fixed here. Unity reports the real
        /// platform and connection.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static string persistentDataPath
        {
            get
            {
                // The path comes from the PERSISTENT_DATA_PATH variable, or else a folder under
                // the user's home. Unity derives it from the platform and the product settings.
                string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                return string.IsNullOrEmpty(p)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".hungry-creature") : p;
            }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                // The language is read from the start of LANG, not from the system settings as in
                // Unity. "zh" gives Chinese and never ChineseSimplified, and anything unmatched
                // gives English.
                string lang = (Environment.GetEnvironmentVariable("LANG") ?? "").ToLowerInvariant();
                string[] codes = { "fr", "ru", "pt", "es", "ja", "de", "zh" };
                SystemLanguage[] langs = { SystemLanguage.French, SystemLanguage.Russian, SystemLanguage.Portuguese,
                    SystemLanguage.Spanish, SystemLanguage.Japanese, SystemLanguage.German, SystemLanguage.Chinese };
                for (int i = 0; i < codes.Length; i++) if (lang.StartsWith(codes[i])) return langs[i];
                return SystemLanguage.English;
            }
        }

        public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed and writable here, whereas Unity's width and height are read-only
        /// and follow the real screen.
        /// </summary>
        public static int width = 1080, height = 1920;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        /// <summary>Stand-in only: makes the sequence repeatable.</summary>
        public static void InitState(int seed) { rng = new System.Random(seed); }
        /// <summary>
        /// NextDouble stays below 1, so max is never returned here. Unity's float Range can return
        /// max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI, Rad2Deg = 57.29578f, Deg2Rad = PI / 180f, Infinity = float.PositiveInfinity;
        public static float Abs(float f) { return Math.Abs(f); }
        public static int Abs(int f) { return Math.Abs(f); }
        public static float Atan(float f) { return (float)Math.Atan(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
        public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
        public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
        public static float Log(float f) { return (float)Math.Log(f); }
        public static float Log(float f, float p) { return (float)Math.Log(f, p); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
        public static float Repeat(float t, float length) { return Clamp(t - (float)Math.Floor(t / length) * length, 0f, length); }
        public static float DeltaAngle(float current, float target)
        {
            float d = Repeat(target - current, 360f);
            return d > 180f ? d - 360f : d;
        }
        public static float SmoothDamp(float current, float target, ref float velocity, float smoothTime,
            float maxSpeed = Infinity, float deltaTime = -1f)
        {
            if (deltaTime < 0f) deltaTime = Time.deltaTime;
            smoothTime = Max(0.0001f, smoothTime);
            float omega = 2f / smoothTime, x = omega * deltaTime;
            float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            float change = Clamp(current - target, -maxSpeed * smoothTime, maxSpeed * smoothTime);
            float goal = current - change;
            float temp = (velocity + omega * change) * deltaTime;
            velocity = (velocity - omega * temp) * exp;
            float output = goal + (change + temp) * exp;
            if ((target - current > 0f) == (output > target)) { output = target; velocity = deltaTime > 0f ? (output - target) / deltaTime : 0f; }
            return output;
        }
        public static float SmoothDampAngle(float current, float target, ref float velocity, float smoothTime,
            float maxSpeed = Infinity, float deltaTime = -1f)
        {
            return SmoothDamp(current, current + DeltaAngle(current, target), ref velocity, smoothTime, maxSpeed, deltaTime);
        }
    }

    /// <summary>Stand-in: logs the vibration asked for; there is no device.</summary>
    public static class Handheld
    {
        public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
    }

    /// <summary>Stand-in: writes a blank placeholder file where the screenshot would go; there is no renderer.</summary>
    public static class ScreenCapture
    {
        /// <summary>As on mobile players, a relative file name lands in the persistent data path.</summary>
        public static void CaptureScreenshot(string filename, int superSize = 1)
        {
            filename = Path.Combine(Application.persistentDataPath, filename);
            string dir = Path.GetDirectoryName(Path.GetFullPath(filename));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(filename, new byte[0]);
        }
    }

    public static class RenderSettings { public static Material skybox; }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

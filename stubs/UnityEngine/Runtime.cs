// Engine stand-in (not the real engine): resources, saved preferences, the application and settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("[log] " + message); }
        public static void LogWarning(object message) { Console.WriteLine("[warning] " + message); }
        public static void LogError(object message) { Console.WriteLine("[error] " + message); }
    }

    public static class Application
    {
        // The folder of saved data; the environment variable PERSISTENT_DATA_PATH points it elsewhere.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RobotLessons");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string loadedLevelName = "MainMenu";

        public static void Quit()
        {
            Host.quitRequested = true;
        }

        // The level is built by the host at the end of the frame, in place of the current scene.
        public static void LoadLevel(string name)
        {
            Console.WriteLine("[load level] " + name);
            Host.LoadLevel(name);
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("[open url] " + url);
        }
    }

    public static class Resources
    {
        // A text file Resources/<path>.txt beside the program is a TextAsset; anything else is a
        // blank texture named after its path, since there is no art.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (File.Exists(file))
                return new TextAsset { name = path, text = File.ReadAllText(file) };
            return new Texture2D(1, 1) { name = path };
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        // Read back from the file at first use; written on Save and when the program ends.
        static Dictionary<string, string> prefs
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(file))
                        foreach (string line in File.ReadAllLines(file).Where(l => l.Contains('=')))
                            values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                    AppDomain.CurrentDomain.ProcessExit += delegate { Save(); };
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return HasKey(key) ? int.Parse(prefs[key]) : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value.ToString(); }
        public static string GetString(string key, string defaultValue = "") { return HasKey(key) ? prefs[key] : defaultValue; }
        public static void SetString(string key, string value) { prefs[key] = value; }

        public static void Save()
        {
            if (values != null) File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    public static class QualitySettings
    {
        static int level = 1;
        public static string[] names { get { return new[] { "Low", "Medium", "High" }; } }
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { level = index; }
    }

    public static class Screen
    {
        public static int width { get { return 800; } }
        public static int height { get { return 600; } }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}

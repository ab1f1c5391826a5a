// Stand-in for the Unity engine (UnityEngine): the static services the scripts call — Debug,
// Screen, Application, PlayerPrefs (in memory), SystemInfo, RenderSettings, Resources,
// QualitySettings, Social (a sign-in / leaderboard stand-in keeping reported scores in memory) —
// and the inspector attributes. Values a device would supply (screen size, platform, language,
// device id) have public setters for host code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Logger
    {
        public bool logEnabled { get; set; } = true;
    }

    public static class Debug
    {
        public static Logger unityLogger { get; } = new Logger();

        public static void Log(object message) { Write(message); }
        public static void LogError(object message) { Write(message, true); }
        public static void LogException(Exception exception) { Write(exception, true); }

        private static void Write(object message, bool error = false)
        {
            if (!unityLogger.logEnabled) return;
            (error ? Console.Error : Console.Out).WriteLine(message);
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public enum SystemLanguage
    {
        Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, Russian = 30,
        Spanish = 34, Unknown = 42, ChineseSimplified = 40, ChineseTraditional = 41
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        public static AsyncOperation LoadLevelAsync(int index) => SceneManagement.SceneManager.LoadSceneAsync(index);
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void DeleteAll() { values.Clear(); }
        /// <summary>
        /// Does nothing: values live only in the static dictionary and are lost when the process
        /// ends, whereas Unity writes PlayerPrefs to disk.
        /// </summary>
        public static void Save() { }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "standin-device-0001";
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
    }

    public static class Resources
    {
        /// <summary>
        /// Unloads nothing and returns an operation that is already done, whereas Unity's operation
        /// finishes on a later frame.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { progress = 1f, isDone = true };
    }

    public static class QualitySettings
    {
        // There is no renderer whose quality the level would set.
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { }
    }

    public static class Social
    {
        // Every score reported, in order, with the leaderboard it went to.
        public static readonly List<(string board, long score)> reportedScores = new List<(string board, long score)>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            reportedScores.Add((board, score));
            callback?.Invoke(true);
        }
    }

    /// <summary>
    /// The tooltip text is dropped, whereas Unity's TooltipAttribute keeps it in its tooltip field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
}

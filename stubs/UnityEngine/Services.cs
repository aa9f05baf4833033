// Stand-in for the engine: saved prefs, the application, the social API, scenes and UI components.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>
    /// Kept in memory for as long as the host runs.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key) { return values.TryGetValue(key, out object value) && value is int i ? i : 0; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out object value) && value is float f ? f : 0; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    /// <summary>
    /// There is no browser and no window: what was asked is printed and kept.
    /// </summary>
    public static class Application
    {
        public static string openedURL;
        public static bool quitRequested;

        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL: " + url);
            openedURL = url;
        }

        public static void Quit()
        {
            Console.WriteLine("Quit");
            quitRequested = true;
        }
    }

    /// <summary>
    /// Hands every call on to the active platform, which Play Games' Activate installs.
    /// </summary>
    public static class Social
    {
        public static ISocialPlatform Active;

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ShowAchievementsUI()
        {
            Active.ShowAchievementsUI();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>
    /// Scenes are not written: loading one, at the end of the frame, destroys every object not
    /// handed to DontDestroyOnLoad and makes the name the active scene.
    /// </summary>
    public static class SceneManager
    {
        internal static string active = "", loading;

        public static void LoadScene(string sceneName)
        {
            loading = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount = 1;
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Component
    {
        public string text = "";
    }
}

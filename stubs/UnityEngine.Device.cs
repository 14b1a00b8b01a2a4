// Stand-in of the Unity engine, not the engine itself: time, prefs, input, resources, and the
// device, renderer and sound, which only write what they were asked to EngineHost.Record.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float frameLength)
        {
            frameCount++;
            deltaTime = frameLength * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = time = 0f;
            frameCount = 0;
        }
    }

    /// <summary>Saved values, held in memory for one run. A key read as another type gives the default.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return prefs.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return prefs.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return prefs.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    /// <summary>
    /// Members number from 0 here, while Unity's KeyCode gives each its key code; Escape is 27
    /// there.
    /// </summary>
    public enum KeyCode
    {
        Escape,
        KeypadEnter,
    }

    /// <summary>Answers what the host part set for the frame with EngineHost.SetAxis and PressKey.</summary>
    public static class Input
    {
        public static float GetAxis(string axisName)
        {
            return EngineHost.axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return EngineHost.keysDown.Contains(key);
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            return EngineHost.Resource(path);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.Record.Add(message + ""); }
        public static void LogError(object message) { EngineHost.Record.Add("Error: " + message); }
        public static void LogException(Exception exception) { EngineHost.Record.Add("Exception: " + exception.GetType().Name + ": " + exception.Message); }
    }

    public static class Application
    {
        /// <summary>
        /// A fixed value in this stub, while Unity gives the bundle identifier from the player
        /// settings.
        /// </summary>
        public static string identifier = "com.example.carcombat";
        public static void OpenURL(string url) { EngineHost.Record.Add("Application.OpenURL " + url); }
        public static void Quit() { EngineHost.Record.Add("Application.Quit"); }
    }

    public static class Handheld
    {
        public static void Vibrate() { EngineHost.Record.Add("Handheld.Vibrate"); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        // Until the game asks otherwise, the device follows its own setting.
        public static int sleepTimeout = SystemSetting;
        internal const int SystemSetting = -2;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            EngineHost.Record.Add("Screen.SetResolution " + width + "x" + height);
        }
    }

    public static class QualitySettings
    {
        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            EngineHost.Record.Add("QualitySettings.SetQualityLevel " + index);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void Play() { EngineHost.Record.Add("AudioSource.Play " + name); }
        public void PlayOneShot(AudioClip clip) { EngineHost.Record.Add("AudioSource.PlayOneShot " + clip.name); }
    }

    public class Animator : Behaviour
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Collider : Component
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image)
        {
            EngineHost.Record.Add("GUI.DrawTexture " + image.name);
        }
    }
}

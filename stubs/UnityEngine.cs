// Stand-in for the Unity engine: only the members that the game's scripts call, and what a player
// (example/) needs to host them. It draws nothing, plays no sound and reads no touch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) { this.name = name; }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        // Calls the method of that name, public or private, on each component, as Unity calls
        // Awake, Start, Update, OnCollisionEnter and a button's OnClick handler.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                // A method that no component has is skipped silently here, while Unity's
                // SendMessage by default logs an error.
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) { Debug.Log(message); }

        // Runs the routine through at once: a WaitForSeconds that it yields is passed.
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float unscaledDeltaTime;   // the frame's time, set by the player

        public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { ints[key] = value; }

        public static void DeleteAll() { ints.Clear(); }
    }

    // A load is only asked for: the player carries it out after the click or frame.
    public static class Application
    {
        public static string[] levelNames = new string[0];   // the build's scenes by index, set by the player
        public static int loadedLevel;
        public static int? levelToLoad;
        public static bool isQuitting;

        public static void LoadLevel(int index) { levelToLoad = index; }

        public static void Quit() { isQuitting = true; }

        public static void OpenURL(string url) { Debug.Log("open " + url); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Scrollbar : Component { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// A name not in levelNames asks for index -1 here, while Unity logs an error and loads
        /// nothing.
        /// </summary>
        public static void LoadScene(string sceneName) { Application.LoadLevel(Array.IndexOf(Application.levelNames, sceneName)); }
    }
}

// Stand-in for the Unity engine: only what the scripts, the start and the tests call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Empty here, unlike Unity, which keeps the object alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) { Debug.Log(message); }
    }

    public class GameObject : Object
    {
        public bool activeSelf = true;
        List<Component> components = new List<Component>();

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A missing method is skipped silently, while Unity's SendMessage logs an error
                // when nothing receives it.
                if (method != null) method.Invoke(component, null);
            }
        }
    }

    public class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object value) && value is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out object value) && value is string s ? s : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public class Application
    {
        public static string loadedLevelName = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        /// <summary>
        /// Only records the name, while Unity also unloads the current objects and builds the new
        /// scene.
        /// </summary>
        public static void LoadScene(string sceneName) { Application.loadedLevelName = sceneName; }
    }
}

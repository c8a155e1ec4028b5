// Stand-in for the Unity engine (UnityEngine), which no registry serves: only the members that the
// game's scripts call, so that they build and run outside Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }
    }

    /// <summary>
    /// Keeps the strings in memory for the life of the process; a key it lacks reads as "".
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public static string GetString(string key)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }
}

// Only named in usings: the marker makes the namespace reach other assemblies.
namespace UnityEngine.UI
{
    internal class Marker
    {
    }
}

namespace UnityEngine.EventSystems
{
    internal class Marker
    {
    }
}

// Stand-in for the rest of the Unity engine API that the game's scripts call: renderers,
// materials, logging, saved settings (in memory), scene loading, random numbers, time and web
// requests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[1];
        /// <summary>
        /// Both getters share the one Material here, while Unity's material getter gives this
        /// renderer its own copy, so an edit through material reaches every renderer holding it.
        /// </summary>
        public Material material { get => materials[0]; set => materials[0] = value; }
        public Material sharedMaterial { get => materials[0]; set => materials[0] = value; }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;

        public Material(string name)
        {
            this.name = name;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
    }

    public enum TextAnchor { MiddleLeft }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        /// <summary>
        /// Only logs the address, where Unity opens it with the system's handler.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * random.Next(0x1000001) / (float)0x1000000;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; internal set; }
    }

    // Reads the whole address before the caller yields it: a file path or file:// address from
    // disk, http(s) through HttpClient. On failure the text is empty and error holds the message.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        public string text { get; } = string.Empty;
        public string error { get; }

        public WWW(string url)
        {
            try
            {
                text = url.StartsWith("http") ? client.GetStringAsync(url).Result : File.ReadAllText(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
            }
            catch (Exception e)
            {
                error = e.Message;
                Debug.LogError("WWW " + url + ": " + e.Message);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // The load takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
    }
}

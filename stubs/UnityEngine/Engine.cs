// The engine's stand-in (not the engine): time, screen, input, level loading, prefs, resources and
// the plain components that the scripts set and read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static bool isMobilePlatform { get { return false; } }
        public static string loadedLevelName;
        /// <summary>Stand-in only: set once Quit has been called.</summary>
        public static bool hasQuit;

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            Console.WriteLine("Loading level " + levelName);
            loadedLevelName = levelName;
            return new AsyncOperation();
        }

        public static void Quit() { hasQuit = true; }
    }

    /// <summary>Input state that the host side sets; buttonsDown is cleared after each frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly HashSet<int> buttonsDown = new HashSet<int>();
        public static readonly HashSet<string> keys = new HashSet<string>();

        public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
        public static bool GetKey(string name) { return keys.Contains(name); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>Kept in a plain file of key=value lines; setting path (re)loads from that file.</summary>
    public static class PlayerPrefs
    {
        static string _path = "unity.prefs";
        static Dictionary<string, int> prefs;

        public static string path { get { return _path; } set { _path = value; prefs = null; } }

        static Dictionary<string, int> Prefs
        {
            get
            {
                return prefs ?? (prefs = File.Exists(_path)
                    ? File.ReadAllLines(_path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                    : new Dictionary<string, int>());
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Prefs.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Prefs[key] = value; }
        public static void Save() { File.WriteAllLines(_path, Prefs.Select(p => p.Key + "=" + p.Value)); }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    /// <summary>Level loading is only recorded, so the operation is finished at once.</summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
    }

    public static class Resources
    {
        /// <summary>No video art ships with this code: every name gives a blank placeholder clip.</summary>
        public static Object Load(string path) { return new MovieTexture { name = path }; }
    }

    public class Texture : Object
    {
        public int width = 800;
        public int height = 600;
    }

    /// <summary>A blank placeholder that plays for one second of game time.</summary>
    public class MovieTexture : Texture
    {
        public AudioClip audioClip = new AudioClip();
        float stopsAt = -1;

        public bool isPlaying { get { return Time.time < stopsAt; } }
        public void Play() { stopsAt = Time.time + 1f; }
        public void Stop() { stopsAt = -1; }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class StateMachineBehaviour : Object { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get { return Host.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.isActiveAndEnabled); }
        }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        // Orthographic: the screen spans 2 * orthographicSize in height around the camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
                c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool mute;
        public AudioClip clip;
        /// <summary>Stand-in only: the last clip given to PlayOneShot and its volume scale.</summary>
        public AudioClip lastOneShot;
        public float lastOneShotScale;

        public void Play() { }
        public void Stop() { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; lastOneShotScale = volumeScale; }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        /// <summary>Stand-in only: the state last given to Play, null once stopped.</summary>
        public string state;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void Play(string stateName) { state = stateName; }
        public void Stop() { state = null; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) ? (int)v : 0; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class Collider2D : Behaviour { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }
}

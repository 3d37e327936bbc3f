// Stand-in for the rest of UnityEngine that the game calls: Time, Debug, Input, PlayerPrefs (kept
// in a file in the current directory), Application, Camera, audio, Animator, sprites, particles
// and 2D colliders. What would be seen or heard is printed as one tagged line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get { return (float)Engine.now; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("[log] " + message); }

        public static void LogError(object message) { Console.WriteLine("[log] error: " + message); }
    }

    public enum KeyCode { None, Escape }

    /// <summary>What the host pressed counts in the next frame only.</summary>
    public static class Input
    {
        internal static bool mouseDown, mouseUp;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        /// <summary>
        /// Only the left button exists here; any other button never reads as pressed.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

        internal static void Clear()
        {
            mouseDown = mouseUp = false;
            keys.Clear();
        }
    }

    /// <summary>Kept as key=value lines in a file in the current directory, so it survives a restart.</summary>
    public static class PlayerPrefs
    {
        public const string File = "PlayerPrefs.txt";

        static Dictionary<string, int> Read()
        {
            return !System.IO.File.Exists(File) ? new Dictionary<string, int>() :
                System.IO.File.ReadAllLines(File).Select(l => l.Split('='))
                    .ToDictionary(p => p[0], p => int.Parse(p[1], CultureInfo.InvariantCulture));
        }

        static void Write(Dictionary<string, int> values)
        {
            System.IO.File.WriteAllLines(File, values.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Read().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            var values = Read();
            values[key] = value;
            Write(values);
        }

        public static void DeleteAll() { Write(new Dictionary<string, int>()); }
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("[app] quit");
            Engine.quit = true;
        }

        public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            // Ignores whether the Camera is enabled, while Unity takes the first enabled camera
            // tagged MainCamera.
            get { return Engine.Objects().FirstOrDefault(g => g.activeInHierarchy && g.tag == "MainCamera")?.GetComponent<Camera>(); }
        }
    }

    public class AudioClip : Object { }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Sets isPlaying even with no clip, and it stays true until Stop because nothing ever ends
        /// here; in Unity it turns false when a non-looping clip finishes.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Sound(clip, 1f);
        }

        public void Stop()
        {
            if (isPlaying) Console.WriteLine("[sound] " + clip?.name + " stopped");
            isPlaying = false;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            Sound(clip, volume);
        }

        /// <summary>Shows the volume heard, so a muted listener prints 0.</summary>
        static void Sound(AudioClip clip, float volume)
        {
            Console.WriteLine("[sound] " + clip?.name + " " + (volume * AudioListener.volume).ToString("0.##", CultureInfo.InvariantCulture));
        }
    }

    /// <summary>Keeps its parameters and plays nothing; a trigger stays set.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetTrigger(string name) { parameters[name] = true; }

        public void SetBool(string name, bool value) { parameters[name] = value; }

        public bool GetBool(string name) { return parameters.TryGetValue(name, out bool value) && value; }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        public int particleCount { get; private set; }

        /// <summary>
        /// The count only grows, since no particle ever dies here.
        /// </summary>
        public void Emit(int count) { particleCount += count; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class EdgeCollider2D : Collider2D { }

    public class BoxCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collision2D(Collider2D other) { collider = other; }

        public Collider2D collider { get; }

        public GameObject gameObject { get { return collider.gameObject; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Carried out at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) { listeners.Add(call); }

            public void Invoke() { listeners.ForEach(l => l()); }
        }
    }
}

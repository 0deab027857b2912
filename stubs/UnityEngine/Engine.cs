// Stands in for the Unity engine's small types that the scripts call: maths, time, input, the application,
// saved preferences, resources, sound, cameras, rendering, physics and navigation. This machine has no sound
// device, screen, store or phone to quit: what would reach them is written as a line on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Equality here is the record's exact field comparison, while Unity's Vector3 == treats
    /// vectors closer than about 1e-5 as equal.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 right
        {
            get { return new Vector3(1, 0, 0); }
        }

        public static Vector3 operator *(Vector3 vector, float factor)
        {
            return new Vector3(vector.x * factor, vector.y * factor, vector.z * factor);
        }
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red
        {
            get { return new Color(1, 0, 0, 1); }
        }

        public static Color green
        {
            get { return new Color(0, 1, 0, 1); }
        }

        public static Color yellow
        {
            get { return new Color(1, 0.92f, 0.016f, 1); }
        }
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        static KeyCode? pressed;
        static KeyCode? down;

        public static bool GetKeyDown(KeyCode key)
        {
            return down == key;
        }

        // The host presses a key: it is down in the next frame.
        public static void PressKey(KeyCode key)
        {
            pressed = key;
        }

        internal static void NextFrame()
        {
            down = pressed;
            pressed = null;
        }
    }

    public static class Application
    {
        // Set by Quit: the host's loop ends.
        public static bool quitRequested;

        public static int loadedLevel
        {
            get { return SceneManager.GetActiveScene().buildIndex; }
        }

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }

        public static void LoadLevel(int index)
        {
            SceneManager.LoadScene(index);
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("Opens " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("The game quits");
            quitRequested = true;
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.GetValueOrDefault(key) as int? ?? 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.GetValueOrDefault(key) as string ?? "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    // Loads from src/Assets/Resources, copied beside the build output; null for a missing resource.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            // Only a .png file is looked for, and each call returns a new object holding just the
            // file name, whereas Unity loads any asset type.
            var file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path + ".png");
            return File.Exists(file) ? new T { name = Path.GetFileName(path) } : null;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("Plays " + clip.name);
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            // Unity's Camera.main gives the first enabled camera tagged MainCamera; this one
            // ignores enabled and still returns a disabled Camera from the first active object
            // with that tag.
            get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); }
        }
    }

    public class Material : Object
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
    }

    // Named only by a using alias in Objectives.
    public static class Random
    {
    }
}

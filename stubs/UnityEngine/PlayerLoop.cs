// Stands in for the Unity engine's player loop: the loaded scene's objects, its frames and its coroutines.
// Each frame: Start once for scripts that have not started, Update, then coroutines; a scene load ends the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        // A fixed frame step, in seconds of unscaled time.
        public const float step = 0.02f;

        internal static List<GameObject> objects = new List<GameObject>();
        /// <summary>
        /// Coroutines sit in one list that is not tied to any script, so they keep running when
        /// their object is deactivated, which in Unity stops them; only a scene load clears them.
        /// </summary>
        static readonly List<(IEnumerator routine, double resumeTime)> routines = new List<(IEnumerator, double)>();
        static double gameTime;

        internal static IEnumerable<GameObject> Active()
        {
            return objects.Where(gameObject => gameObject.activeInHierarchy);
        }

        static List<MonoBehaviour> Scripts()
        {
            return Active().SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().Where(script => script.enabled).ToList();
        }

        static void StartScripts()
        {
            List<MonoBehaviour> fresh;
            while ((fresh = Scripts().Where(script => !script.started).ToList()).Count > 0)
            {
                foreach (var script in fresh)
                {
                    script.started = true;
                    script.Call("Start");
                }
            }
        }

        internal static void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((routine, gameTime + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
            }
        }

        public static void RunFrame()
        {
            Input.NextFrame();
            Time.deltaTime = step * Time.timeScale;
            StartScripts();
            foreach (var script in Scripts())
            {
                if (script.enabled && script.gameObject.activeInHierarchy)
                {
                    script.Call("Update");
                }
            }
            gameTime += Time.deltaTime;
            foreach (var entry in routines.ToList())
            {
                if (gameTime >= entry.resumeTime - 1e-6)
                {
                    routines.Remove(entry);
                    StartCoroutine(entry.routine);
                }
            }
            if (SceneManager.pendingIndex >= 0)
            {
                objects = new List<GameObject>();
                routines.Clear();
                SceneManager.Load();
            }
            StartScripts();
        }

        public static void Run(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds / step); frame++)
            {
                RunFrame();
            }
        }
    }
}

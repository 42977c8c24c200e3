// Stand-in for Unity's scene loading and player loop: the host registers a builder for each scene
// and runs one frame a call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        public static void AddScene(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        // Drops the loaded scene's objects and builds the named scene
        public static void LoadScene(string sceneName)
        {
            objects.Clear();
            builders[sceneName]();
        }
    }
}

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static double time;

        public static void RunFrame(float deltaTime)
        {
            time += deltaTime;
            Time.time = (float)time;
            Time.deltaTime = deltaTime;

            List<GameObject> active = SceneManager.objects.FindAll(o => o.activeSelf);
            List<MonoBehaviour> scripts = active.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            List<MonoBehaviour> fresh = scripts.FindAll(started.Add);
            fresh.ForEach(script => Call(script, "Awake"));
            fresh.ForEach(script => Call(script, "Start"));
            scripts.ForEach(script => Call(script, "Update"));

            foreach (GameObject gameObject in active)
            {
                Rigidbody body = gameObject.GetComponent<Rigidbody>();
                if (body != null)
                    gameObject.transform.position += body.velocity * deltaTime;
            }
            Object.destroyed.ForEach(o => SceneManager.objects.Remove(o as GameObject));
            Object.destroyed.Clear();
        }

        // As the engine does, these methods are found by name, private or not
        static void Call(MonoBehaviour script, string name)
        {
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}

// Stand-in for Unity's player loop, clock, input, log and application: the host sets the input
// and runs one frame a call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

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
        // Awake and Start run together in the first frame a script is seen active, just before its
        // Update; Unity calls Awake when the script loads, before any frame.
        fresh.ForEach(script => Call(script, "Awake"));
        fresh.ForEach(script => Call(script, "Start"));
        scripts.ForEach(script => Call(script, "Update"));

        foreach (GameObject gameObject in active)
        {
            // Bodies move once per frame by deltaTime after Update, unlike Unity's fixed physics
            // step.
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

public static class Time
{
    public static float time { get; internal set; }
    public static float deltaTime { get; internal set; }
}

public static class Input
{
    public static Touch[] touches = new Touch[0];
    public static KeyCode[] keysDown = new KeyCode[0];

    public static int touchCount => touches.Length;

    public static Touch GetTouch(int index) => touches[index];

    public static bool GetKeyDown(KeyCode key) => Array.IndexOf(keysDown, key) >= 0;
}

public struct Touch
{
    public TouchPhase phase;
    public Vector2 position;
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public enum KeyCode { Mouse0 = 323 }

public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);
}

public static class Application
{
    public static event Action quitting;

    public static void Quit() => quitting?.Invoke();
}

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header) { }
}

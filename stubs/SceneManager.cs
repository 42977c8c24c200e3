// Stand-in for Unity's scene loading: the host registers a builder for each scene by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    internal static readonly List<GameObject> objects = new List<GameObject>();
    static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

    public static void AddScene(string sceneName, Action build) => builders[sceneName] = build;

    // Drops the loaded scene's objects and builds the named scene
    public static void LoadScene(string sceneName)
    {
        // Loads at once, unlike Unity, which finishes loading in the next frame.
        objects.Clear();
        builders[sceneName]();
    }
}

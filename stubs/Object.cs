// Stand-in for Unity's object model (Object, GameObject, Component, MonoBehaviour, Transform):
// the loaded scene's objects in a plain list, with no hierarchy.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    internal static readonly List<Object> destroyed = new List<Object>();

    public static Object FindObjectOfType(Type type)
    {
        GameObject found = SceneManager.objects.Find(o => o.activeSelf && o.components.Exists(type.IsInstanceOfType));
        return found?.components.Find(type.IsInstanceOfType);
    }

    // A copy of the original's game object with a copy of each of its components, fields as they are
    public static T Instantiate<T>(T original) where T : Object
    {
        GameObject copy = new GameObject();
        copy.components.Clear();
        foreach (Component component in original.Owner.components)
        {
            // Shallow copy: references to other objects stay shared, unlike Unity, which repoints
            // those inside the copied object.
            Component copied = (Component)component.MemberwiseClone();
            copied.gameObject = copy;
            copy.components.Add(copied);
        }
        return original is GameObject ? copy as T : copy.components[original.Owner.components.IndexOf(original as Component)] as T;
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        T copy = Instantiate(original);
        copy.Owner.transform.position = position;
        copy.Owner.transform.rotation = rotation;
        return copy;
    }

    internal GameObject Owner => this as GameObject ?? ((Component)this).gameObject;

    // The object leaves the scene at the end of the frame
    public static void Destroy(Object obj) => destroyed.Add(obj);
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();

    public bool activeSelf { get; private set; } = true;

    // A prefab is a template kept outside the scene; its copies join the scene
    public GameObject(bool prefab = false)
    {
        AddComponent<Transform>();
        if (!prefab)
            SceneManager.objects.Add(this);
    }

    public Transform transform => (Transform)components[0];

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => (T)(object)components.Find(c => c is T);

    public void SetActive(bool value) => activeSelf = value;
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
}

// Stand-in for the Unity engine, not the engine: objects, components, messages, timers and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool dead;
    bool Gone => dead || this is Component c && c.gameObject.dead;

    // A destroyed object compares equal to null, as in Unity.
    public static bool operator ==(Object a, Object b) => a is null || a.Gone ? b is null || b.Gone : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static void Destroy(Object obj) => Engine.doomed.Add(obj);
    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
    public static T[] FindObjectsOfType<T>() => Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();

    // Copies the object, its components and its children; references among them are pointed at the copies.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copies = new Dictionary<object, object>();
        var copy = Copy(original, copies);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (var component in copies.Values.OfType<Component>().ToList())
        {
            foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (field.GetValue(component) is object value && copies.TryGetValue(value, out var mapped)) field.SetValue(component, mapped);
            if (component is MonoBehaviour behaviour) Engine.Send(behaviour, "Awake");
        }
        return copy;
    }

    static GameObject Copy(GameObject original, Dictionary<object, object> copies)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        copies[original] = copy;
        copy.components = original.components.Select(c => (Component)(copies[c] = c.MemberwiseClone())).ToList();
        copy.transform = (Transform)copies[original.transform];
        foreach (var child in Engine.objects.Where(g => g.transform.parent == original.transform).ToList()) Copy(child, copies);
        return copy;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeSelf { get; private set; } = true;
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        if (component is MonoBehaviour behaviour) Engine.Send(behaviour, "Awake");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Transform parent;
    public Quaternion rotation;
    public Vector3 forward => new(0, 0, 1);
    public Vector3 up => new(0, 1, 0);
    Vector3 local;

    public Vector3 position
    {
        get => parent == null ? local : parent.position + local;
        set => local = parent == null ? value : value - parent.position;
    }

    public void Rotate(float x, float y, float z, Space relativeTo) => rotation.eulerAngles += new Vector3(x, y, z);
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext()) Engine.Later(this, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine(routine));
    }

    public void Invoke(string methodName, float time) => Engine.Later(this, time, () => Engine.Send(this, methodName));
}

public class WaitForSeconds(float seconds)
{
    internal float seconds = seconds;
}

/// <summary>The host's side: the build list, the code that sets a scene up, and the call that runs a frame.</summary>
public static class Engine
{
    public static string[] scenes;
    public static Action<string> setUp;
    internal static List<GameObject> objects = new();
    internal static List<Object> doomed = new();
    internal static int active, pending = -1;
    static List<(MonoBehaviour owner, double due, Action call)> timers = new();
    static double time;

    internal static void Later(MonoBehaviour owner, float delay, Action call) => timers.Add((owner, time + delay, call));

    internal static void Send(MonoBehaviour target, string message, object argument = null)
    {
        var method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
    }

    static void Tell(string message, bool start = false)
    {
        foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            if (behaviour.enabled && behaviour.gameObject.activeSelf && behaviour.started != start)
            {
                behaviour.started = true;
                Send(behaviour, message);
            }
    }

    /// <summary>Runs one frame holding the given keys; destroys and a scene load take place at its end.</summary>
    public static void Frame(params string[] keys)
    {
        Input.held = keys;
        time += Time.deltaTime;
        Tell("Start", true);
        Tell("FixedUpdate");
        Physics.Step();
        Tell("Update");
        foreach (var timer in timers.Where(t => t.due <= time).ToList())
        {
            timers.Remove(timer);
            if (timer.owner != null) timer.call();
        }
        doomed.ForEach(o => objects.Remove(o as GameObject));
        doomed.ForEach(o => o.dead = true);
        doomed.Clear();
        Input.last = keys;
        if (pending < 0) return;
        objects.ForEach(o => o.dead = true);
        objects.Clear();
        timers.Clear();
        (active, pending) = (pending, -1);
        setUp(scenes[active]);
    }
}

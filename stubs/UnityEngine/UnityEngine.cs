// Stand-in for the Unity engine, not the engine: only what the game's scripts and its host call, done plainly.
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

    public static bool operator ==(Object a, Object b) => a is null || a.Gone ? b is null || b.Gone : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static void Destroy(Object obj) => Engine.doomed.Add(obj);
    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
    public static T[] FindObjectsOfType<T>() => Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();

    /// <summary>
    /// The copy and its copied children start active even when the original is inactive, unlike
    /// Unity, which keeps the original's active state.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copies = new Dictionary<object, object>();
        var copy = Copy(original, copies);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (var component in copies.Values.OfType<Component>().ToList())
        {
            foreach (var field in component.GetType().GetFields(Engine.Members))
                if (field.GetValue(component) is object value && copies.TryGetValue(value, out var mapped)) field.SetValue(component, mapped);
            if (component is not MonoBehaviour behaviour) continue;
            behaviour.started = false;
            Engine.Send(behaviour, "Awake");
        }
        return copy;
    }

    static GameObject Copy(GameObject original, Dictionary<object, object> copies)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        copies[original] = copy;
        copy.components = original.components.Select(c => (Component)(copies[c] = c.MemberwiseClone())).ToList();
        foreach (var child in Engine.objects.Where(g => g.transform.parent == original.transform).ToList()) Copy(child, copies);
        return copy;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform => GetComponent<Transform>();
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeSelf { get; private set; } = true;
    /// <summary>
    /// Only sets the flag, sending no OnEnable or OnDisable, unlike Unity.
    /// </summary>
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
    /// <summary>
    /// Fixed directions that ignore rotation, unlike Unity's, which turn with the object.
    /// </summary>
    public Vector3 forward => new(0, 0, 1);
    public Vector3 up => new(0, 1, 0);
    Vector3 local;

    public Vector3 position
    {
        get => parent == null ? local : parent.position + local;
        set => local = parent == null ? value : value - parent.position;
    }

    /// <summary>
    /// Adds the angles to the stored Euler angles and ignores relativeTo, whereas Unity composes a
    /// real rotation.
    /// </summary>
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

    /// <summary>
    /// Also cancels pending Invoke calls, unlike Unity, where StopAllCoroutines leaves Invoke
    /// alone.
    /// </summary>
    public void StopAllCoroutines() => Engine.timers.RemoveAll(t => t.owner == this);

    public void Invoke(string methodName, float time) => Engine.Later(this, time, () => Engine.Send(this, methodName));
}

public class WaitForSeconds(float seconds)
{
    internal float seconds = seconds;
}

// The host's side: the build list, the scene set-up and the frame.
public static class Engine
{
    internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    public static string[] scenes;
    public static Action<string> setUp;
    internal static List<GameObject> objects = new();
    internal static List<Object> doomed = new();
    internal static int active, pending = -1;
    internal static List<(MonoBehaviour owner, double due, Action call)> timers = new();
    static double time;

    internal static void Later(MonoBehaviour owner, float delay, Action call) => timers.Add((owner, time + delay, call));

    internal static void Send(MonoBehaviour target, string message, object argument = null)
    {
        var method = target.GetType().GetMethod(message, Members);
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

    public static void Frame(params string[] keys)
    {
        Input.held = keys;
        time += Time.deltaTime;
        Tell("Start", true);
        Tell("FixedUpdate");
        Physics.Step();
        Tell("Update");
        foreach (var timer in timers.Where(t => t.due <= time).ToList())
            if (timers.Remove(timer) && timer.owner != null) timer.call();
        Input.last = keys;
        if (pending >= 0) doomed.AddRange(objects);
        doomed.ForEach(o => o.dead = true);
        objects.RemoveAll(o => o.dead);
        doomed.Clear();
        if (pending < 0) return;
        timers.Clear();
        (active, pending) = (pending, -1);
        setUp(scenes[active]);
    }
}

public enum ForceMode { Force, VelocityChange }

public class Rigidbody : Component
{
    public Vector3 velocity;
    public bool useGravity = true;
    public Vector3 position { get => transform.position; set => transform.position = value; }

    public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) =>
        velocity += new Vector3(x, y, z) * (mode == ForceMode.Force ? Time.deltaTime : 1);
}

public class Collider : Component
{
    public Vector3 size = new(1, 1, 1);
    public bool isTrigger, enabled = true;
    internal float Low(int axis) => transform.position[axis] - size[axis] / 2;
    internal float High(int axis) => transform.position[axis] + size[axis] / 2;
    internal bool Touches(Collider other, float margin) => Enumerable.Range(0, 3).All(i => Low(i) < other.High(i) + margin && other.Low(i) < High(i) + margin);
}

public class Collision
{
    public Collider collider;
}

public class MeshRenderer : Component
{
    public bool enabled = true;
}

static class Physics
{
    static HashSet<(Collider, Collider)> touching = new();

    internal static void Step()
    {
        var boxes = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToList();
        foreach (var body in Object.FindObjectsOfType<Rigidbody>())
        {
            if (body.useGravity) body.velocity.y -= 9.81f * Time.deltaTime;
            var solid = boxes.Where(c => !c.isTrigger).ToLookup(c => c.gameObject == body.gameObject);
            for (int axis = 0; axis < 3; axis++)
            {
                var position = body.position;
                float step = body.velocity[axis] * Time.deltaTime;
                if (step == 0) continue;
                position[axis] += step;
                body.position = position;
                foreach (var box in solid[true])
                    foreach (var other in solid[false].Where(o => box.Touches(o, -0.001f)))
                    {
                        position[axis] = step > 0 ? other.Low(axis) - box.size[axis] / 2 : other.High(axis) + box.size[axis] / 2;
                        body.position = position;
                        body.velocity[axis] = 0;
                    }
            }
        }
        // Only enter messages are sent, never Stay or Exit ones, unlike Unity.
        var now = new HashSet<(Collider, Collider)>();
        foreach (var a in boxes)
            foreach (var b in boxes.Where(b => b.gameObject != a.gameObject && a.Touches(b, 0.001f)))
                if ((a.GetComponent<Rigidbody>() ?? b.GetComponent<Rigidbody>()) != null && now.Add((a, b)) && !touching.Contains((a, b)))
                    foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                        if (a.isTrigger || b.isTrigger) Engine.Send(behaviour, "OnTriggerEnter", b);
                        else Engine.Send(behaviour, "OnCollisionEnter", new Collision { collider = b });
        touching = now;
    }
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;

    public float this[int axis]
    {
        // Any index other than 0 or 1 reads and writes z, unlike Unity, which throws.
        get => axis == 0 ? x : axis == 1 ? y : z;
        set { if (axis == 0) x = value; else if (axis == 1) y = value; else z = value; }
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion
{
    public Vector3 eulerAngles;
}

public enum Space { World }

public static class Time
{
    /// <summary>
    /// Always 0.02, whereas in Unity deltaTime read in Update follows the real frame time.
    /// </summary>
    public static float deltaTime => 0.02f;
}

public static class Input
{
    internal static string[] held = [], last = [];
    public static bool GetKey(string name) => held.Contains(name);
    public static bool GetKeyDown(string name) => GetKey(name) && !last.Contains(name);
}

public static class PlayerPrefs
{
    /// <summary>
    /// Values live only in memory for the process, unlike Unity, which keeps them between runs.
    /// </summary>
    static Dictionary<string, object> values = new();
    public static int GetInt(string key, int defaultValue = 0) => values.GetValueOrDefault(key) is int value ? value : defaultValue;
    public static void SetInt(string key, int value) => values[key] = value;
    public static float GetFloat(string key, float defaultValue = 0) => values.GetValueOrDefault(key) is float value ? value : defaultValue;
    public static void SetFloat(string key, float value) => values[key] = value;
    public static void DeleteAll() => values.Clear();
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void LogWarning(object message) => Log(message);
    public static void LogError(object message) => Log(message);
}

public static class Random
{
    static System.Random random = new();
    /// <summary>
    /// The maximum is never returned here, unlike Unity's float Range, which includes it.
    /// </summary>
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Application
{
    public static void Quit() => Environment.Exit(0);
}

public class ScriptableObject : Object { }

public class Sprite : Object { }

public class HeaderAttribute(string header) : Attribute { }

public class SpaceAttribute(float height) : Attribute { }

public class CreateAssetMenuAttribute : Attribute
{
    public string fileName, menuName;
}

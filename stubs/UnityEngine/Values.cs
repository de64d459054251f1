// Stand-in for the Unity engine, not the engine: values, input, saved settings, logging and attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;

    public float this[int axis]
    {
        get => axis == 0 ? x : axis == 1 ? y : z;
        set { if (axis == 0) x = value; else if (axis == 1) y = value; else z = value; }
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

/// <summary>Carries Euler angles only.</summary>
public struct Quaternion
{
    public Vector3 eulerAngles;
}

public enum Space { World }

public static class Time
{
    public static float deltaTime => 0.02f;
}

public static class Input
{
    internal static string[] held = [], last = [];
    public static bool GetKey(string name) => held.Contains(name);
    public static bool GetKeyDown(string name) => GetKey(name) && !last.Contains(name);
}

/// <summary>Kept in memory for the run.</summary>
public static class PlayerPrefs
{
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
    public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    public static void LogError(object message) => Console.WriteLine("Error: " + message);
}

public static class Random
{
    static System.Random random = new();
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

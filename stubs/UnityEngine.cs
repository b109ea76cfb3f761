// Stand-in for the Unity engine, which does not run here: the members src/ calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine;

public class MonoBehaviour
{
    public static void print(object message) => Console.WriteLine(message);
}

// Kept in memory for the run.
public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new();

    public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);

    public static void SetInt(string key, int value) => ints[key] = value;

    public static void Save() { }
}

public static class Time
{
    public static float realtimeSinceStartup => (float)(DateTime.Now - Process.GetCurrentProcess().StartTime).TotalSeconds;
}

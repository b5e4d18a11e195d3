// Stand-in for the Unity engine: the frame loop that the host drives, scenes, time, input and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Engine
{
    public static readonly List<(string name, Action build)> scenes = new();
    internal static List<GameObject> objects = new();
    internal static List<MonoBehaviour> waking;
    internal static AsyncOperation pending;
    internal static int active;
    static readonly List<IEnumerator> routines = new();
    static int frames;

    // Replaces the current scene: its components get OnDisable, then the new one is built.
    public static void Load(int index)
    {
        Send("OnDisable");
        objects = new List<GameObject>();
        routines.Clear();
        active = index;
        waking = new List<MonoBehaviour>();
        scenes[index].build();
        List<MonoBehaviour> built = waking;
        waking = null;
        foreach (MonoBehaviour behaviour in built)
        {
            behaviour.Wake();
        }
    }

    public static void Frame()
    {
        Time.time = ++frames * Time.deltaTime;
        MonoBehaviour[] fresh;
        while ((fresh = Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started).ToArray()).Length > 0)
        {
            foreach (MonoBehaviour behaviour in fresh)
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
        }
        // FixedUpdate runs exactly once a frame here; Unity may run it zero or several times a
        // frame.
        Send("FixedUpdate");
        Rigidbody.Step();
        Send("Update");
        foreach (IEnumerator routine in routines.ToArray())
        {
            bool waiting = routine.Current is WaitForSeconds wait && Time.time < wait.until;
            if (!waiting && !routine.MoveNext())
            {
                routines.Remove(routine);
            }
        }
        Input.lastKeys = new HashSet<string>(Input.keys);
        AsyncOperation load = pending;
        pending = null;
        if (load != null)
        {
            Load(load.scene);
            load.isDone = true;
        }
    }

    internal static void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            routines.Add(routine);
        }
    }

    static void Send(string message)
    {
        // Every behaviour on an active object gets the message, enabled or not; Unity skips Update
        // and FixedUpdate of disabled ones.
        foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
        {
            behaviour.Send(message);
        }
    }
}

public static class Time
{
    public static float time { get; internal set; }
    /// <summary>
    /// deltaTime is fixed at 0.02 s here, unlike Unity, where it is the measured length of the last
    /// frame.
    /// </summary>
    public static float deltaTime => 0.02f;
}

// The host sets the axes and held keys for the coming frames.
public static class Input
{
    public static readonly Dictionary<string, float> axes = new();
    public static readonly HashSet<string> keys = new();
    internal static HashSet<string> lastKeys = new();

    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKeyDown(string name) => keys.Contains(name) && !lastKeys.Contains(name);

    public static bool GetKeyUp(KeyCode key)
    {
        string name = key.ToString().ToLowerInvariant();
        return lastKeys.Contains(name) && !keys.Contains(name);
    }
}

public class WaitForSeconds
{
    internal readonly float until;

    public WaitForSeconds(float seconds)
    {
        until = Time.time + seconds;
    }
}

public class AsyncOperation
{
    internal int scene;

    public bool isDone { get; internal set; }
}

public static class Application
{
    public static AsyncOperation LoadLevelAsync(int index)
    {
        return Engine.pending = new AsyncOperation { scene = index };
    }
}

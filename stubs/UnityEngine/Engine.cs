// Stand-in for the Unity engine (not Unity itself): the frame loop, contacts, input, time, randomness,
// logging and scenes, with no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// The live scene and its frame, run in Unity's order.
/// </summary>
public static class Engine
{
    public static List<GameObject> objects = new List<GameObject>();
    internal static List<GameObject> destroyed = new List<GameObject>();
    internal static List<(IEnumerator routine, decimal resume)> coroutines = new List<(IEnumerator, decimal)>();
    static decimal time;
    static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

    public static void Frame()
    {
        time += (decimal)Time.deltaTime;
        // Start reaches each enabled script at the beginning of its first frame. FixedUpdate then
        // runs exactly once per frame here, whereas Unity runs it zero or more times a frame
        // depending on the time that has passed.
        Scripts().Where(started.Add).ToList().ForEach(script => Send(script, "Start"));
        Broadcast("FixedUpdate");
        Physics();
        Broadcast("Update");
        for (int i = coroutines.Count - 1; i >= 0; i--)
        {
            if (coroutines[i].resume <= time)
            {
                Step(i);
            }
        }
        destroyed.ForEach(Remove);
        destroyed.Clear();
    }

    internal static void Clear()
    {
        objects.Clear();
        coroutines.Clear();
        touching.Clear();
    }

    internal static object Send(MonoBehaviour script, string message, params object[] args)
    {
        MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        return method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    internal static void Step(int i)
    {
        IEnumerator routine = coroutines[i].routine;
        if (routine.MoveNext())
        {
            coroutines[i] = (routine, time + (routine.Current is WaitForSeconds wait ? (decimal)wait.seconds : 0));
        }
        else
        {
            coroutines.RemoveAt(i);
        }
    }

    static List<MonoBehaviour> Scripts() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();

    static void Broadcast(string message) => Scripts().Where(started.Contains).ToList().ForEach(script => Send(script, message));

    static void Remove(GameObject obj)
    {
        objects.Remove(obj);
        obj.transform.children.ForEach(child => Remove(child.gameObject));
    }

    /// <summary>
    /// Moves each Rigidbody (mass 1), then sends the contacts: two objects with Colliders, one of
    /// them with a Rigidbody, touch while their centres are less than 1.5 apart in x and z.
    /// </summary>
    static void Physics()
    {
        float dt = Time.deltaTime;
        List<GameObject> solids = objects.FindAll(o => o.activeInHierarchy && o.GetComponent<Collider>() != null);
        // No gravity is applied here, unlike Unity, where a Rigidbody falls by default.
        foreach (Rigidbody body in objects.FindAll(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).OfType<Rigidbody>())
        {
            body.velocity = body.velocity * Math.Max(0, 1 - body.drag * dt);
            body.transform.position = body.transform.position + body.velocity * dt;
        }
        var now = new HashSet<(GameObject, GameObject)>();
        for (int i = 0; i < solids.Count; i++)
        {
            for (int j = i + 1; j < solids.Count; j++)
            {
                Vector3 apart = solids[i].transform.position - solids[j].transform.position;
                if ((solids[i].GetComponent<Rigidbody>() ?? solids[j].GetComponent<Rigidbody>()) != null && new Vector3(apart.x, 0, apart.z).magnitude < 1.5f)
                {
                    now.Add((solids[i], solids[j]));
                    Contact(solids[i], solids[j], touching.Contains((solids[i], solids[j])) ? "OnCollisionStay" : "OnCollisionEnter");
                }
            }
        }
        foreach ((GameObject a, GameObject b) in touching.Except(now))
        {
            Contact(a, b, "OnCollisionExit");
        }
        touching = now;
    }

    static void Contact(GameObject a, GameObject b, string message)
    {
        // Only enabled scripts get contact messages here, unlike Unity, which also sends collision
        // messages to disabled scripts.
        a.components.OfType<MonoBehaviour>().Where(s => s.enabled).ToList().ForEach(s => Send(s, message, new Collision { gameObject = b }));
        b.components.OfType<MonoBehaviour>().Where(s => s.enabled).ToList().ForEach(s => Send(s, message, new Collision { gameObject = a }));
    }
}

public static class Time
{
    /// <summary>
    /// Every frame lasts a fixed 0.02 seconds here, unlike Unity, where deltaTime is the measured
    /// length of the last frame.
    /// </summary>
    public static float deltaTime => 0.02f;
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public enum KeyCode { Escape }

/// <summary>
/// The keys held and the mouse position are set by the example.
/// </summary>
public static class Input
{
    public static HashSet<string> held = new HashSet<string>();
    public static Vector3 mousePosition = new Vector3(400, 300, 0);

    public static bool GetKey(string name) => held.Contains(name);

    public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLowerInvariant());

    /// <summary>
    /// Only the w, a, s and d keys count here, unlike Unity's default axes, which also take the
    /// arrow keys.
    /// </summary>
    public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? Axis("d", "a") : Axis("w", "s");

    static float Axis(string positive, string negative) => (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);
}

public static class Random
{
    static System.Random random = new System.Random();

    /// <summary>
    /// Leaves the max out; with min above max, gives a value between the two.
    /// </summary>
    public static int Range(int min, int max) => random.Next(Math.Min(min, max), Math.Max(min, max));

    public static float Range(float min, float max) => min + (max - min) * random.Next((1 << 24) + 1) / (1 << 24);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    public static bool quitRequested;

    public static void LoadLevel(string name)
    {
        Engine.Clear();
        scenes[name]();
    }

    /// <summary>
    /// Raises quitRequested, on which the start stops.
    /// </summary>
    public static void Quit() => quitRequested = true;
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public float drag;

    /// <summary>
    /// An impulse changes the velocity at once (mass 1).
    /// </summary>
    public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force;
}

public enum ForceMode { Impulse }

public class Collider : Component
{
}

public class Collision
{
    public GameObject gameObject;
}

/// <summary>
/// A perspective camera with 60 degrees of vertical field of view on an 800 x 600 pixel screen.
/// </summary>
public class Camera : Behaviour
{
    public static Camera main => Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();

    public Ray ScreenPointToRay(Vector3 pos)
    {
        float tan = (float)Math.Tan(Math.PI / 6);
        return new Ray(transform.position, transform.rotation * new Vector3((pos.x / 400 - 1) * tan * 4 / 3, (pos.y / 300 - 1) * tan, 1));
    }
}

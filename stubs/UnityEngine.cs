// A stand-in for the Unity engine, with the members the scripts call; Host runs its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Host
{
    public static List<GameObject> scene = new();
    public static float axis;
    public static string key;
    public static Action<string> build;
    public static bool quit;
    internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new();

    public static void Frame()
    {
        MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
        foreach (MonoBehaviour script in scripts.Where(script => !script.started))
        {
            script.started = true;
            script.Call("Start");
        }
        Array.ForEach(scripts, script => script.Call("Update"));
        routines.RemoveAll(running => running.owner == null);
        foreach ((MonoBehaviour owner, IEnumerator routine) in routines)
        {
            if (!(routine.Current is WaitForSeconds wait && (wait.seconds -= Time.deltaTime) > 0))
            {
                routine.MoveNext();
            }
        }
        GameObject[] all = scene.ToArray();
        foreach ((GameObject a, GameObject b) in all.SelectMany(a => all.Select(b => (a, b))))
        {
            Vector3 distance = a.transform.position + b.transform.position * -1;
            // Unlike Unity, which needs colliders and reports contact once when it begins, this
            // stub calls OnCollisionEnter2D on a's scripts every frame that the two positions lie
            // under 1 apart on both x and y.
            if (a != b && b != null && Math.Abs(distance.x) < 1 && Math.Abs(distance.y) < 1)
            {
                foreach (MonoBehaviour script in a.components.OfType<MonoBehaviour>())
                {
                    script.Call("OnCollisionEnter2D", new Collision2D(b));
                }
            }
        }
        key = null;
    }
}

public class Object
{
    public string name;
    bool destroyed;

    public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);

    public static bool operator !=(Object a, Object b) => !(a == b);

    /// <summary>
    /// The object counts as null at once here, while Unity destroys it only after the current
    /// frame's updates.
    /// </summary>
    public static void Destroy(Object thing)
    {
        thing.destroyed = true;
        if (thing is GameObject gameObject && Host.scene.Remove(gameObject))
        {
            gameObject.components.ForEach(component => component.destroyed = true);
            gameObject.transform.children.ForEach(child => Destroy(child.gameObject));
        }
    }

    /// <summary>
    /// The rotation argument is ignored here, while Unity applies it to the copy.
    /// </summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        GameObject source = original as GameObject ?? (original as Component).gameObject;
        GameObject copy = new(source.name + "(Clone)");
        copy.transform.position = position;
        source.components.Skip(1).ToList().ForEach(component => copy.Attach((Component)component.MemberwiseClone()));
        return original is GameObject ? copy as T : copy.transform as T;
    }

    public static T[] FindObjectsOfType<T>() where T : Object => Host.scene.SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
}

public class GameObject : Object
{
    public List<Component> components = new();
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Host.scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() => Attach(new T());

    internal T Attach<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;
}

public class MonoBehaviour : Component
{
    internal bool started;

    internal void Call(string method, params object[] args)
    {
        if (this != null)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
    }

    public void StartCoroutine(IEnumerator routine)
    {
        Host.routines.Add((this, routine));
        routine.MoveNext();
    }
}

public class WaitForSeconds(float seconds)
{
    public float seconds = seconds;
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    internal List<Transform> children = new();

    public int childCount => children.Count(child => child != null);

    public void Translate(Vector3 offset) => position += offset;

    public void SetParent(Transform parent) => parent.children.Add(this);
}

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);

    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public struct Quaternion
{
    public static Quaternion identity;
}

public static class Time
{
    /// <summary>
    /// A fixed step of one sixteenth of a second, where Unity measures each frame's real time.
    /// </summary>
    public static float deltaTime = 0.0625f;
}

public enum KeyCode
{
    N,
    R
}

public static class Input
{
    /// <summary>
    /// The axis name is ignored, so every axis returns the same value, unlike Unity.
    /// </summary>
    public static float GetAxis(string axisName) => Host.axis;

    public static bool GetKeyDown(string key) => key == Host.key;

    public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLower());
}

public static class Random
{
    static System.Random random = new();

    public static void InitState(int seed) => random = new System.Random(seed);

    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);
}

public record Collision2D(GameObject gameObject);

public static class Application
{
    public static void Quit() => Host.quit = true;
}

// A plain stand-in for the Unity engine, which is not rebuilt: only what is used.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public enum KeyCode { W, A, S, D, Q }
public enum Color { green }
public record struct Ray(Vector3 origin, Vector3 direction);
public record WaitForSeconds(float seconds);

public record struct Vector3(float x, float y, float z)
{
    public static readonly Vector3 zero = new(), up = new(0, 1, 0), down = new(0, -1, 0), forward = new(0, 0, 1);
    public float this[int i] => i == 0 ? x : i == 1 ? y : z;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float k) => new(a.x * k, a.y * k, a.z * k);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

public record struct Quaternion(Vector3 eulerAngles)
{
    public static Quaternion identity;
}

public record struct RaycastHit(Collider collider)
{
    public Transform transform => collider.transform;
}

public record struct LayerMask(int value)
{
    public static implicit operator int(LayerMask mask) => mask.value;
}

public static class Mathf
{
    public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Time
{
    public static float deltaTime, time, timeScale = 1;
}

public static class Input
{
    internal static KeyCode[] keysDown = { };
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public static class PlayerPrefs
{
    /// <summary>
    /// Held in memory only; Unity's PlayerPrefs persist on disk between runs.
    /// </summary>
    static Dictionary<string, int> ints = new();
    public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Gizmos
{
    public static Color color;
    public static void DrawLine(Vector3 from, Vector3 to)
    {
    }
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = original.Copy(null);
        // Always active, even from an inactive prefab; in Unity the copy keeps the original's
        // active state.
        copy.activeSelf = true;
        (copy.transform.position, copy.transform.eulerAngles) = (position, rotation.eulerAngles);
        return copy;
    }

    /// <summary>
    /// Removes at once the object and its direct children only; Unity destroys the whole hierarchy,
    /// after the current Update loop.
    /// </summary>
    public static void Destroy(GameObject obj) => Engine.objects.RemoveAll(o => o == obj || o.transform.parent?.gameObject == obj);
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf = true;
    internal List<Component> components = new();

    public GameObject()
    {
        components.Add(new Transform { gameObject = this });
        Engine.objects.Add(this);
    }

    public Transform transform => (Transform)components[0];
    public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components.Last();
    }

    internal GameObject Copy(Transform parent)
    {
        GameObject copy = new() { tag = tag, layer = layer, activeSelf = activeSelf };
        copy.components = components.Select(c => c.CopyTo(copy)).ToList();
        copy.transform.parent = parent;
        Engine.objects.Where(o => o.transform.parent == transform).ToList().ForEach(o => o.Copy(copy.transform));
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public bool CompareTag(string tag) => gameObject.tag == tag;

    internal Component CopyTo(GameObject owner)
    {
        Component copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        return copy;
    }
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition, eulerAngles;
    public Quaternion rotation => new(eulerAngles);
    public Vector3 forward => TransformDirection(Vector3.forward);

    public Vector3 position
    {
        // Only parent positions add up; Unity also applies parent rotation and scale.
        get => (parent?.position ?? Vector3.zero) + localPosition;
        set => localPosition = value - (parent?.position ?? Vector3.zero);
    }

    public void Translate(float x, float y, float z) => position += TransformDirection(new(x, y, z));

    public Vector3 TransformDirection(Vector3 d)
    {
        // Only the y angle turns the direction; Unity rotates about all three axes.
        float a = eulerAngles.y * MathF.PI / 180, cos = MathF.Cos(a), sin = MathF.Sin(a);
        return new(d.x * cos + d.z * sin, d.y, d.z * cos - d.x * sin);
    }
}

public class Collider : Component
{
    public bool isTrigger;
    public Vector3 size = new(1, 1, 1);

    internal bool Overlaps(Collider other) => Enumerable.Range(0, 3).All(i => Math.Abs(transform.position[i] - other.transform.position[i]) * 2 < size[i] + other.size[i]);

    // NaN on a miss.
    internal float Distance(Ray ray)
    {
        float near = 0, far = float.PositiveInfinity;
        for (int i = 0; i < 3; i++)
        {
            float from = ray.origin[i] - transform.position[i], t1 = (-size[i] / 2 - from) / ray.direction[i], t2 = (size[i] / 2 - from) / ray.direction[i];
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
        }
        // Gives 0 when the origin is inside the box; Unity's raycast does not hit a collider it
        // starts inside.
        return near <= far ? near : float.NaN;
    }
}

public static class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
    {
        hitInfo = new(Engine.Active<Collider>().Where(c => (layerMask >> c.gameObject.layer & 1) == 1 && c.Distance(ray) <= maxDistance)
            .MinBy(c => c.Distance(ray)));
        return hitInfo.collider != null;
    }
}

public class Animator : Component
{
    public string lastTrigger;
    public void SetTrigger(string name) => lastTrigger = name;
}

public class MonoBehaviour : Component
{
    internal bool started;

    internal object Call(string methodName, params object[] args) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

    /// <summary>
    /// Runs the coroutine only to its first yield and never resumes it, unlike Unity.
    /// </summary>
    public void StartCoroutine(string methodName) => ((IEnumerator)Call(methodName)).MoveNext();

    public void InvokeRepeating(string methodName, float time, float repeatRate)
    {
        float due = Time.time + time;
        Engine.repeats.Add(() =>
        {
            for (; due <= Time.time; due += repeatRate)
            {
                Call(methodName);
            }
        });
    }
}

public static class Engine
{
    internal static List<GameObject> objects = new();
    internal static List<Action> repeats = new();
    static HashSet<(Collider, Collider)> touching = new();

    internal static List<T> Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

    public static void Step(float seconds, params KeyCode[] keys)
    {
        if (SceneManager.loading != null)
        {
            objects.Clear();
            repeats.Clear();
            SceneManager.builders[SceneManager.active = SceneManager.loading]();
            SceneManager.loading = null;
        }
        Input.keysDown = keys;
        Time.time += Time.deltaTime = seconds * Time.timeScale;
        for (MonoBehaviour b; (b = Active<MonoBehaviour>().Find(b => !b.started)) != null;)
        {
            b.started = true;
            b.Call("Start");
        }
        Active<MonoBehaviour>().ForEach(b => b.Call("Update"));
        repeats.ForEach(r => r());
        List<Collider> c = Active<Collider>();
        // Any overlap with a trigger counts; Unity also needs a Rigidbody on one of the pair.
        var now = (from a in c from b in c where a != b && (a.isTrigger || b.isTrigger) && a.Overlaps(b) select (a, b)).ToHashSet();
        foreach (var (a, b) in now.Except(touching))
        {
            a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => m.Call("OnTriggerEnter", b));
        }
        touching = now;
    }
}

// Stand-in for the Unity engine: only what the scripts, the start and the tests call; no renderer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    // Fields of the copy that point at the original's own object or parts point at the copy's.
    public static GameObject Instantiate(GameObject o, Vector3 position, Quaternion rotation)
    {
        var c = (GameObject)o.MemberwiseClone();
        c.comps = o.comps.Select(k => (Component)k.MemberwiseClone()).ToList();
        foreach (var k in c.comps)
            foreach (var f in k.GetType().GetFields(Engine.Any))
            {
                var v = f.GetValue(k);
                f.SetValue(k, v == o ? c : v is Component p && p.gameObject == o ? c.comps[o.comps.IndexOf(p)] : v);
            }
        // The rotation argument is ignored, unlike Unity, which applies it.
        c.transform.position = position;
        Engine.objects.Add(c);
        return c;
    }
    /// <summary>
    /// Removes a GameObject at once and does nothing for a component. Unity's Destroy waits until
    /// the end of the frame and removes a component that is passed to it.
    /// </summary>
    public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);
    public static T[] FindObjectsOfType<T>() => Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.comps.OfType<T>()).ToArray();
    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    internal List<Component> comps = new();
    // Made while a scene is laid out, it is in that scene; else it is an asset.
    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        // An object made outside a scene layout is in no scene and is never found. Unity puts
        // every new GameObject into the active scene.
        if (Engine.laying) Engine.objects.Add(this);
    }
    public bool activeSelf { get; private set; } = true;
    /// <summary>
    /// Only sets the flag. Unity also calls OnEnable or OnDisable on the object's scripts.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public Transform transform => (Transform)comps[0];
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; comps.Add(c); return c; }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag { get => gameObject.tag; set => gameObject.tag = value; }
    public T GetComponent<T>() => gameObject.comps.OfType<T>().FirstOrDefault();
}

public class Transform : Component { public Vector3 position, localScale = new(1, 1, 1); }

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);
    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        Engine.invokes.Add(new(this, methodName, repeatRate) { due = time });
    public void CancelInvoke() => Engine.invokes.RemoveAll(c => c.script == this);
    internal void Send(string method, params object[] args) => GetType().GetMethod(method, Engine.Any)?.Invoke(this, args);
}

public static class Engine
{
    internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    internal record Call(MonoBehaviour script, string method, float rate) { internal float due; }
    internal static List<GameObject> objects = new();
    internal static List<Call> invokes = new();
    internal static HashSet<MonoBehaviour> started = new();
    internal static HashSet<(Collider2D, Collider2D)> touching = new();
    internal static bool laying;

    // One frame of dt seconds: Start where due, the physics step, the Invokes now due, Update.
    public static void Frame(float dt)
    {
        foreach (var b in Scripts()) if (started.Add(b)) b.Send("Start");
        float step = dt * Time.timeScale;
        Time.timeSinceLevelLoad += step;
        Physics2D.Step(step);
        foreach (var c in invokes.ToArray())
        {
            if (!invokes.Contains(c) || (c.due -= step) > 0) continue;
            if (c.rate < 0) invokes.Remove(c); else c.due += c.rate;
            if (objects.Contains(c.script.gameObject)) c.script.Send(c.method);
        }
        foreach (var b in Scripts()) b.Send("Update");
    }
    static IEnumerable<MonoBehaviour> Scripts() =>
        Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.gameObject.activeSelf && objects.Contains(b.gameObject));
}

public struct Quaternion { public static Quaternion identity => default; }

public record struct Vector2(float x, float y)
{
    public static Vector2 up => new(0, 1);
    public static Vector2 down => new(0, -1);
    public static Vector2 left => new(-1, 0);
    public static Vector2 right => new(1, 0);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public override string ToString() => $"({x:0.##}, {y:0.##})";
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public record struct Color(float r, float g, float b, float a) { public static Color red => new(1, 0, 0, 1); }

public record struct Color32(byte r, byte g, byte b, byte a)
{
    public static implicit operator Color(Color32 c) => new(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
}

public record struct LayerMask(int value)
{
    public static implicit operator int(LayerMask mask) => mask.value;
    public static implicit operator LayerMask(int value) => new(value);
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static float Sign(float f) => f >= 0 ? 1 : -1;
}

public static class Time { public static float timeScale = 1, timeSinceLevelLoad; }

public static class Random
{
    static System.Random random = new();
    public static void InitState(int seed) => random = new(seed);
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
}

/// <summary>
/// Draws nothing, while Unity draws the line in the Scene view.
/// </summary>
public static class Debug { public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { } }

/// <summary>
/// Only raises quitting, and the program goes on. Unity closes the player.
/// </summary>
public static class Application { public static event Action quitting; public static void Quit() => quitting?.Invoke(); }

public class SpriteRenderer : Component { public Color color = new(1, 1, 1, 1); }

public class Animator : Component { public string clip; public void Play(string stateName) => clip = stateName; }

/// <summary>
/// No gravity acts here, unlike Unity, where a body falls at gravityScale 1 by default.
/// </summary>
public class Rigidbody2D : Component { public Vector2 velocity; }

// A box of the transform's localScale around its position.
public class Collider2D : Component { public bool isTrigger; }

public record struct RaycastHit2D(Collider2D collider) { public static implicit operator bool(RaycastHit2D hit) => hit.collider != null; }

public static class Physics2D
{
    // Boxes this near only touch: neighbouring grid cells never overlap.
    const float Skin = 1e-3f;

    static bool Overlap(Collider2D a, Collider2D b)
    {
        Vector3 d = a.transform.position - b.transform.position, s = (a.transform.localScale + b.transform.localScale) * 0.5f;
        return Math.Abs(d.x) < s.x - Skin && Math.Abs(d.y) < s.y - Skin;
    }

    // Rigidbodies bounce off solid colliders that have none.
    internal static void Step(float dt)
    {
        var all = Object.FindObjectsOfType<Collider2D>();
        foreach (var r in Object.FindObjectsOfType<Rigidbody2D>())
        {
            var c = r.GetComponent<Collider2D>();
            var v = r.velocity;
            bool Blocked(Vector3 d)
            {
                r.transform.position += d;
                bool hit = !c.isTrigger && all.Any(o => !o.isTrigger && o.GetComponent<Rigidbody2D>() == null && Overlap(c, o));
                if (hit) r.transform.position -= d;
                return hit;
            }
            // Reversing the velocity is a bounce that Unity gives only with a bouncy physics
            // material.
            if (Blocked(new Vector3(v.x * dt, 0, 0))) v.x = -v.x;
            if (Blocked(new Vector3(0, v.y * dt, 0))) v.y = -v.y;
            r.velocity = v;
        }
        // Trigger messages need no Rigidbody2D here. Unity sends them only when at least one of
        // the two colliders has one.
        var now = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < all.Length; i++)
            for (int j = i + 1; j < all.Length; j++)
                if ((all[i].isTrigger || all[j].isTrigger) && Overlap(all[i], all[j])) now.Add((all[i], all[j]));
        foreach (var (a, b) in now.Except(Engine.touching)) { Tell(a, "OnTriggerEnter2D", b); Tell(b, "OnTriggerEnter2D", a); }
        foreach (var (a, b) in Engine.touching.Except(now)) { Tell(a, "OnTriggerExit2D", b); Tell(b, "OnTriggerExit2D", a); }
        Engine.touching = now;
    }

    static void Tell(Collider2D c, string message, Collider2D other)
    {
        foreach (var s in c.gameObject.comps.OfType<MonoBehaviour>().ToArray()) s.Send(message, other);
    }

    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
    {
        Collider2D hit = null;
        float nearest = distance;
        foreach (var c in Object.FindObjectsOfType<Collider2D>())
        {
            if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
            Vector3 p = c.transform.position, h = c.transform.localScale * 0.5f;
            float enter = 0, leave = distance;
            void Slab(float o, float d, float min, float max)
            {
                float t1 = (min - o) / d, t2 = (max - o) / d;
                enter = Math.Max(enter, Math.Min(t1, t2));
                leave = Math.Min(leave, Math.Max(t1, t2));
            }
            Slab(origin.x, direction.x, p.x - h.x, p.x + h.x);
            Slab(origin.y, direction.y, p.y - h.y, p.y + h.y);
            if (enter <= leave && enter <= nearest) (hit, nearest) = (c, enter);
        }
        return new(hit);
    }
}

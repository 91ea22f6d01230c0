// A plain stand-in for the Unity engine, which does not run here: what the scripts call, and the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
public struct Vector2 {
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 zero => new(0, 0);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
    public static Vector2 operator /(Vector2 a, float d) => new(a.x / d, a.y / d);
    public static Vector2 ClampMagnitude(Vector2 v, float max) => v / Math.Max(1, MathF.Sqrt(v.x * v.x + v.y * v.y) / max);
}

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new(0, 0, 0);
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion {
    public float x, y, z, w;
    public Quaternion(double x, double y, double z, double w) { this.x = (float)x; this.y = (float)y; this.z = (float)z; this.w = (float)w; }
    //Turns by the length of v in radians about v.
    internal static Quaternion Turn(Vector3 v) {
        double a = Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z), s = a > 0 ? Math.Sin(a / 2) / a : 0;
        return new(v.x * s, v.y * s, v.z * s, Math.Cos(a / 2));
    }
    const float Radians = MathF.PI / 180;
    //Turns about z, then x, then y.
    public static Quaternion Euler(float x, float y, float z) => Turn(new(0, y * Radians, 0)) * Turn(new(x * Radians, 0, 0)) * Turn(new(0, 0, z * Radians));
    static float Degrees(double r) => (float)((r / Radians + 360) % 360);
    public Vector3 eulerAngles => new(Degrees(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
        Degrees(Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))), Degrees(Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
        t = Math.Clamp(t, 0, 1);
        double d = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, angle = Math.Acos(Math.Min(Math.Abs(d), 1)), s = Math.Sin(angle);
        double p = s < 1e-6 ? 1 - t : Math.Sin((1 - t) * angle) / s, q = (s < 1e-6 ? t : Math.Sin(t * angle) / s) * (d < 0 ? -1 : 1);
        return new(a.x * p + b.x * q, a.y * p + b.y * q, a.z * p + b.z * q, a.w * p + b.w * q);
    }
    public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x, a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    public static Vector3 operator *(Quaternion q, Vector3 v) {
        Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
        return new(r.x, r.y, r.z);
    }
}

/// <summary>
/// deltaTime is a fixed 0.02 s field that callers may set. In Unity it is read-only and measures
/// each real frame.
/// </summary>
public static class Time { public static float deltaTime = .02f, time; }
public static class Screen { public static int width; }
/// <summary>
/// Only two phases exist here. Unity also has Stationary, Ended and Canceled.
/// </summary>
public enum TouchPhase { Began, Moved }
public struct Touch { public Vector2 position; public TouchPhase phase; }
public static class Input { public static Touch[] touches = { }; }

public class Component {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public Rigidbody rigidbody => gameObject.rigidbody;
    public AudioSource audio => gameObject.GetComponent<AudioSource>();
}

public class Transform : Component {
    public Vector3 position;
    public Quaternion rotation = new(0, 0, 0, 1);
    public Vector3 eulerAngles => rotation.eulerAngles;
    public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
    public Vector3 InverseTransformDirection(Vector3 v) => new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w) * v;
}

public class AudioSource : Component { public float volume = 1; }

public class Rigidbody : Component {
    public float mass = 1;
    public Vector3 velocity, angularVelocity;
    Vector3 force, torque;
    public void AddRelativeForce(float x, float y, float z) { force += transform.rotation * new Vector3(x, y, z); }
    public void AddRelativeTorque(Vector3 t) { torque += transform.rotation * t; }
    /// <summary>
    /// Torque adds to angular velocity as is, with no inertia and no drag. Unity divides torque by
    /// the inertia tensor and applies a default angular drag.
    /// </summary>
    internal void Step(float dt) {
        velocity += (new Vector3(0, -9.81f, 0) + force * (1 / mass)) * dt;
        angularVelocity += torque * dt;
        transform.position += velocity * dt;
        transform.rotation = Quaternion.Turn(angularVelocity * dt) * transform.rotation;
        force = torque = Vector3.zero;
    }
}

public class MonoBehaviour : Component {
    internal bool started;
    public void Invoke(string name, float time) { Engine.invokes.Add((Time.time + time, this, name)); }
}

public class GameObject {
    public string name;
    public Transform transform;
    internal readonly List<Component> components = new();
    public GameObject(string name) { this.name = name; Engine.objects.Add(this); transform = AddComponent<Transform>(); }
    public T AddComponent<T>() where T : Component, new() {
        T c = new T { gameObject = this };
        components.Add(c);
        Engine.Send(c, "Awake");
        return c;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public Rigidbody rigidbody => GetComponent<Rigidbody>();
    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
}

public static class Engine {
    internal static readonly List<GameObject> objects = new();
    internal static readonly List<(float due, MonoBehaviour behaviour, string name)> invokes = new();
    static int frames;
    public static void Clear() { objects.Clear(); invokes.Clear(); Time.time = frames = 0; Input.touches = new Touch[0]; }
    internal static void Send(object target, string message) => target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
        ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
    static List<T> All<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();
    /// <summary>
    /// Each frame runs exactly one FixedUpdate and one physics step of Time.deltaTime, then Update.
    /// Unity runs fixed steps on their own clock, zero or several per frame.
    /// </summary>
    public static void Frame() {
        foreach (MonoBehaviour b in All<MonoBehaviour>().Where(b => !b.started)) { b.started = true; Send(b, "Start"); }
        All<MonoBehaviour>().ForEach(b => Send(b, "FixedUpdate"));
        All<Rigidbody>().ForEach(r => r.Step(Time.deltaTime));
        All<MonoBehaviour>().ForEach(b => Send(b, "Update"));
        Time.time = ++frames * Time.deltaTime;
        foreach (var due in invokes.Where(i => i.due <= Time.time).ToList()) { invokes.Remove(due); Send(due.behaviour, due.name); }
    }
}
}

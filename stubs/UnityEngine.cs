// Stand-in for the Unity engine: the members that the scripts call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// This copies only the given component, shallowly, onto a new object, and ignores rotation.
    /// Unity clones the whole object with all its components and applies the rotation.
    /// </summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component =>
        new GameObject(original.gameObject.name) { transform = { position = position } }.Attach((T)original.MemberwiseClone());

    public static Object FindObjectOfType(System.Type type) =>
        GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

    /// <summary>
    /// This does nothing here. In Unity it keeps the object alive across scene loads.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) { }
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    internal readonly List<Component> components = new();
    public string tag;
    public Transform transform;
    public bool activeSelf = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = Attach(new Transform());
        scene.Add(this);
    }

    internal T Attach<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    /// <summary>
    /// This only flips the flag. Unity also calls OnEnable or OnDisable on the object's components.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = Attach(new T());
        Call(component, "Awake");
        Call(component, "OnEnable");
        return component;
    }

    public void SendMessage(string methodName, object value = null) => components.ToList().ForEach(component => Call(component, methodName, value));

    private static void Call(Component component, string methodName, object value = null)
    {
        MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    public Vector3 position, eulerAngles;
    public Transform parent;

    public void SetParent(Transform newParent) => parent = newParent;

    /// <summary>
    /// This moves only the position. Unity also turns the rotation by the same angle.
    /// </summary>
    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        var turned = Numerics.Vector3.Transform(new(position.x - point.x, position.y - point.y, position.z - point.z),
            Numerics.Quaternion.CreateFromAxisAngle(new(axis.x, axis.y, axis.z), angle * System.MathF.PI / 180f));
        position = point + new Vector3(turned.X, turned.Y, turned.Z);
    }
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 down => new(0, -1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion { public static Quaternion identity; }
public struct Color { }
public class Mesh : Object { }
public class Material : Object { }
public class AudioClip : Object { }
public class MeshFilter : Component { public Mesh sharedMesh, mesh; }
public class Renderer : Component { public Material sharedMaterial, material; }
public class Collider : Component { public bool isTrigger; }
public class MeshCollider : Collider { public Mesh sharedMesh; }
public class Rigidbody : Component { public bool isKinematic; }

public class ParticleSystem : Component
{
    public bool isPlaying;
    private bool emitting = true;
    public void Play(bool withChildren = true) => isPlaying = true;
    public void Stop() => isPlaying = false;
    public EmissionModule emission => new() { system = this };

    public struct EmissionModule
    {
        internal ParticleSystem system;
        public bool enabled { get => system.emitting; set => system.emitting = value; }
    }
}

public class Camera : Component
{
    public const float screenWidth = 1080, screenHeight = 1920;
    public static Camera main => (Camera)FindObjectOfType(typeof(Camera));
    public Vector3 ScreenToViewportPoint(Vector3 p) => new(p.x / screenWidth, p.y / screenHeight, p.z);
}

public class AudioSource : Component
{
    public void Stop() { }
    public void PlayOneShot(AudioClip clip, float volumeScale) => Debug.Log("Sound: " + clip.name);
}

public static class Input
{
    public static Vector3 mousePosition;
    public static bool button, buttonDown, buttonUp;
    /// <summary>
    /// The button index is ignored, unlike Unity, which reports each mouse button separately.
    /// </summary>
    public static bool GetMouseButton(int index) => button;
    public static bool GetMouseButtonDown(int index) => buttonDown;
    public static bool GetMouseButtonUp(int index) => buttonUp;
}

/// <summary>
/// This is fixed at 0.02. Unity supplies each frame's measured time.
/// </summary>
public static class Time { public static float deltaTime = 0.02f; }
public static class Random { public static float value => System.Random.Shared.NextSingle(); }
public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }
public class HeaderAttribute : System.Attribute { public HeaderAttribute(string header) { } }
public class HideInInspector : System.Attribute { }

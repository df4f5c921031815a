// Stand-in for the Unity engine and its host.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Host
{
    public static System.Action[] scenes;
    internal static int scene, frame;
    internal static KeyCode[] keys = [];
    internal static List<GameObject> objects = new();
    internal static List<Object> destroyed = new();
    internal static Dictionary<string, GameObject> prefabs = new();
    static HashSet<(Collider, Collider)> touching = new();

    // Out of the scene, for Resources
    public static GameObject Prefab(GameObject original)
    {
        objects.Remove(original);
        return prefabs[original.name] = original;
    }

    public static List<T> Active<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToList();

    // Calls a message by name; an exception is logged
    public static void Call(Component target, string message, params object[] arguments)
    {
        try
        {
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, arguments);
        }
        catch (TargetInvocationException e)
        {
            Debug.Log(e.InnerException);
        }
    }

    // Only to an active script in the scene
    internal static void Send(Component target, string message, params object[] arguments)
    {
        if (target.gameObject.activeSelf && objects.Contains(target.gameObject))
            Call(target, message, arguments);
    }

    // One frame with these keys down
    public static void Tick(params KeyCode[] down)
    {
        keys = down;
        frame++;
        foreach (var script in Active<MonoBehaviour>().Where(script => !script.started))
        {
            script.started = true;
            // Only Start is sent here; Awake and OnEnable, which Unity calls first, are never
            // sent.
            Send(script, "Start");
        }
        var colliders = Active<Collider>();
        foreach (var a in colliders)
            foreach (var b in colliders.Where(b => b != a))
            {
                // Colliders count as touching when their object positions are at most one unit
                // apart, whatever their shape; Unity tests the collider shapes and needs a
                // Rigidbody on one side.
                bool near = Vector3.Distance(a.transform.position, b.transform.position) <= 1;
                bool was = near ? !touching.Add((a, b)) : touching.Remove((a, b));
                if (near || was)
                    a.gameObject.components.ToList().ForEach(script => Send(script, near ? was ? "OnTriggerStay" : "OnTriggerEnter" : "OnTriggerExit", b));
            }
        Active<MonoBehaviour>().Where(script => script.started).ToList().ForEach(script => Send(script, "Update"));
        foreach (var script in Active<MonoBehaviour>())
            foreach (var routine in script.coroutines.ToList())
                if (!(routine.Current is WaitForSeconds wait && Time.time < wait.until) && !routine.MoveNext())
                    script.coroutines.Remove(routine);
        foreach (var thing in destroyed.ToList())
            if (thing is GameObject gone && objects.Remove(gone))
                gone.components.ForEach(component => Call(component, "OnDestroy"));
            else if (thing is Component part && part.gameObject.components.Remove(part))
                Call(part, "OnDestroy");
        destroyed.Clear();
    }
}

public class Object
{
    public static void Destroy(Object thing) => Host.destroyed.Add(thing);

    // A copy whose components start fresh
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        foreach (var component in original.components.Skip(1))
        {
            // A shallow copy: a list or array field is shared with the original, where Unity's
            // Instantiate gives the copy its own; the copy is also active even when the original
            // is not.
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            if (clone is MonoBehaviour script)
                (script.started, script.coroutines) = (false, new());
            copy.components.Add(clone);
        }
        (copy.transform.position, copy.transform.rotation) = (position, rotation);
        return copy;
    }
}

public class GameObject : Object
{
    public string name, tag = "Untagged";
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Host.objects.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    // No child here holds a component
    public T GetComponentInChildren<T>() => GetComponent<T>();
    public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public string name => gameObject.name;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;
    internal List<IEnumerator> coroutines = new();

    // Runs to its first yield now
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            coroutines.Add(routine);
    }

    public void StopAllCoroutines() => coroutines.Clear();
    public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));

    IEnumerator Later(string methodName, float time)
    {
        yield return new WaitForSeconds(time);
        Host.Send(this, methodName);
    }
}

public class Transform : Component
{
    public Vector3 position, eulerAngles, forward = Vector3.forward;
    public Quaternion rotation;
    public Transform parent;
    public void SetParent(Transform parent) => this.parent = parent;
    /// <summary>
    /// Turns only forward; rotation and eulerAngles stay as they were, unlike Unity, which sets the
    /// rotation.
    /// </summary>
    public void LookAt(Transform target) => forward = (target.position - position).normalized;
    public void Rotate(Vector3 eulers) => eulerAngles += eulers;
}

public class Collider : Component;

public class Rigidbody : Component
{
    public Vector3 velocity;
    public void AddForce(Vector3 force) => velocity += force;
}

// Nothing is animated
public class Animator : Component
{
    public void SetBool(string name, bool value) { }
    public void SetTrigger(string name) { }
    public bool IsInTransition(int layerIndex) => false;
}

public class AudioSource : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
    public void Pause() => isPlaying = false;
}

public class Camera : Component
{
    public int scaledPixelWidth, scaledPixelHeight;
    public static Camera main => Host.Active<Camera>().FirstOrDefault(camera => camera.tag == "MainCamera");

    // Nothing is projected
    public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + transform.forward * position.z;
}

public record struct RaycastHit(Collider collider);

public static class Physics
{
    // The nearest collider ahead within half a unit of the ray
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
    {
        direction = direction.normalized;
        hitInfo = new(Host.Active<Collider>().Select(collider => (collider, along: Vector3.Dot(collider.transform.position - origin, direction)))
            .Where(hit => hit.along > 0 && Vector3.Distance(origin + direction * hit.along, hit.collider.transform.position) <= 0.5f)
            .OrderBy(hit => hit.along).Select(hit => hit.collider).FirstOrDefault());
        return hitInfo.collider != null;
    }
}

public enum KeyCode { E, G, R, V, Escape, Alpha1, Alpha2, Mouse0 }

public static class Input
{
    /// <summary>
    /// True on every frame whose Tick lists the key, so holding a key means listing it on each
    /// line; Unity reports GetKeyDown and GetMouseButtonDown only on the frame the key goes down.
    /// </summary>
    public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
    public static bool GetMouseButton(int button) => GetKeyDown(KeyCode.Mouse0 + button);
    public static bool GetMouseButtonDown(int button) => GetMouseButton(button);
}

public static class Time
{
    /// <summary>
    /// Fixed for every frame, unlike Unity, where it is the measured frame time.
    /// </summary>
    public const float deltaTime = 0.1f;
    public static float time => Host.frame * deltaTime;
}

public class WaitForSeconds(float seconds)
{
    internal float until = Time.time + seconds;
}

public static class Resources
{
    /// <summary>
    /// A name that was never passed to Host.Prefab throws KeyNotFoundException, while Unity returns
    /// null.
    /// </summary>
    public static T Load<T>(string path) where T : Object => Host.prefabs[path] as T;
}

// Saved values, kept in a file
public static class PlayerPrefs
{
    const string file = "PlayerPrefs.txt";
    static Dictionary<string, float> table = File.Exists(file) ? File.ReadLines(file).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => float.Parse(pair[1])) : new();

    public static float GetFloat(string key) => table.GetValueOrDefault(key);
    public static int GetInt(string key) => (int)GetFloat(key);
    public static void SetInt(string key, int value) => SetFloat(key, value);

    public static void SetFloat(string key, float value)
    {
        table[key] = value;
        File.WriteAllLines(file, table.Select(pair => pair.Key + "\t" + pair.Value));
    }
}

public static class Debug
{
    public static void Log(object message) => System.Console.Error.WriteLine(message);
    public static void LogWarning(object message) => Log(message);
}

public enum CursorLockMode { None, Confined }

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible;
}

public static class Random
{
    public static float value => System.Random.Shared.NextSingle();
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 forward => new(0, 0, 1);
    public float magnitude => (float)System.Math.Sqrt(Dot(this, this));
    public Vector3 normalized => this * (1 / magnitude);
    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion;

public record struct Color(float r, float g, float b, float a);

public class SerializeField : System.Attribute;

public class RequireComponent : System.Attribute
{
    public RequireComponent(System.Type requiredComponent) { }
}

// Stand-in for the Unity engine: it draws nothing and plays no sound, but holds the scene's
// objects and runs the scripts frame by frame as Unity does. Engine and Input.Set are the host's.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    public string name;

    // Copies a prefab with its children and its components' field values into a new live object.
    public static GameObject Instantiate(GameObject kaynak)
    {
        // Unity names a copy with a "(Clone)" suffix and keeps the prefab's active state. Here the
        // copy keeps the name and is always active and in the scene.
        var kopya = new GameObject(kaynak.name) { tag = kaynak.tag };
        kopya.transform.localPosition = kaynak.transform.localPosition;
        foreach (var c in kaynak.components)
        {
            var k = (Component)c.MemberwiseClone();
            k.gameObject = kopya;
            kopya.components.Add(k);
        }
        foreach (var o in kaynak.Cocuklar())
        {
            Instantiate(o).transform.parent = kopya.transform;
        }
        return kopya;
    }

    public static void Destroy(GameObject o) => Engine.silinecek.Add(o);

    public static T[] FindObjectsOfType<T>() => GameObject.Sahne().SelectMany(o => o.components.OfType<T>()).ToArray();
}

public class GameObject : Object
{
    internal static List<GameObject> hepsi = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    internal bool sahnede, basladi;
    public string tag = "Untagged";
    public bool activeSelf = true;
    public Transform transform;

    // A prefab is made with inScene false and stays out of the scene.
    public GameObject(string name, bool inScene = true)
    {
        this.name = name;
        sahnede = inScene;
        transform = new Transform { gameObject = this };
        hepsi.Add(this);
    }

    /// <summary>
    /// Only the object's own activeSelf counts here. In Unity, the children of an inactive parent
    /// are inactive too.
    /// </summary>
    internal static List<GameObject> Sahne() => hepsi.FindAll(o => o.sahnede && o.activeSelf);

    internal List<GameObject> Cocuklar() => hepsi.FindAll(o => o.transform.parent == transform);

    public void SetActive(bool value) => activeSelf = value;

    public static GameObject Find(string name) => Sahne().Find(o => o.name == name);

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

    public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

    // Reaches the scripts' private methods by name, as Unity's SendMessage does.
    public void SendMessage(string method, object value = null)
    {
        foreach (var s in components.OfType<MonoBehaviour>().Where(s => sahnede))
        {
            var m = s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(s, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public static void print(object message) => Debug.Log(message);
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;

    public Vector3 position
    {
        // Unlike Unity, position ignores rotation and scale and only adds up the parents'
        // positions.
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 zero => new Vector3(0, 0, 0);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    // Approximate, as Unity's.
    public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public enum ForceMode { Force }

public class Rigidbody : Component
{
    public Vector3 velocity;
    bool kinematic;

    // A kinematic body stands still.
    public bool isKinematic
    {
        get => kinematic;
        set => (kinematic, velocity) = (value, value ? Vector3.zero : velocity);
    }

    // ForceMode.Force acts for one physics step (0.02 s) on a mass of 1.
    public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force * 0.02f;
}

// A box of that size around the object; Collider2D leaves z out.
public class Collider : Component
{
    public bool isTrigger;
    /// <summary>
    /// In Unity, size belongs to BoxCollider rather than Collider, and Collider2D does not derive
    /// from Collider.
    /// </summary>
    public Vector3 size;

    internal bool Icinde(Vector3 p)
    {
        var d = p - transform.position;
        return Math.Abs(d.x) <= size.x / 2 && Math.Abs(d.y) <= size.y / 2 && (this is Collider2D || Math.Abs(d.z) <= size.z / 2);
    }
}

public class Collider2D : Collider { }

public class Camera : Component
{
    public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera");
}

public class Renderer : Component
{
    public Material material;
}

public class Material : Object { }

public class AudioClip : Object { }

public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip.name);
}

public enum KeyCode { Escape, Mouse0 }

public static class Input
{
    internal static HashSet<KeyCode> basili = new HashSet<KeyCode>(), degisen = new HashSet<KeyCode>();
    public static Vector3 mousePosition;
    public static bool GetKey(KeyCode key) => basili.Contains(key);
    public static bool GetKeyDown(KeyCode key) => GetKey(key) && degisen.Contains(key);
    public static bool GetKeyUp(KeyCode key) => !GetKey(key) && degisen.Contains(key);

    // The host presses or releases a key for the next frame.
    public static void Set(KeyCode key, bool down)
    {
        _ = down ? basili.Add(key) : basili.Remove(key);
        degisen.Add(key);
    }
}

public static class Time
{
    public static float timeScale = 1, deltaTime;
}

public static class Screen
{
    public static int width = 800, height = 1280;
    public static void SetResolution(int w, int h, bool fullscreen) => (width, height) = (w, h);
}

public static class PlayerPrefs
{
    internal static Dictionary<string, int> kayit = new Dictionary<string, int>();
    /// <summary>
    /// Values live only in memory and are lost at Engine.Reset, whereas Unity keeps them on disk
    /// between runs.
    /// </summary>
    public static int GetInt(string key) => kayit.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => kayit[key] = value;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static void LoadLevel(string name) => SceneManager.LoadScene(name);
}

public static class Random
{
    static System.Random r = new System.Random();
    public static int Range(int min, int max) => r.Next(min, max);
}

public static class Social
{
    public static SocialPlatforms.LocalUser localUser = new SocialPlatforms.LocalUser();

    public static void ReportScore(long score, string board, Action<bool> callback)
    {
        Console.WriteLine("ReportScore " + score + " " + board);
        callback(true);
    }
}

// The host's part: it runs the frames and lays each scene anew.
public static class Engine
{
    internal static HashSet<GameObject> silinecek = new HashSet<GameObject>();
    static HashSet<(Collider, GameObject)> icerde = new HashSet<(Collider, GameObject)>();

    public static void Step(float seconds)
    {
        Time.deltaTime = seconds * Time.timeScale;
        List<GameObject> yeni;
        while ((yeni = GameObject.Sahne().FindAll(o => !o.basladi)).Count > 0)
        {
            foreach (var o in yeni)
            {
                o.basladi = true;
                o.SendMessage("Start");
            }
        }
        // Bodies move by their velocity, slow down and come to rest at exactly zero.
        foreach (var b in Object.FindObjectsOfType<Rigidbody>().Where(b => !b.isKinematic))
        {
            // No gravity acts here, while a Unity Rigidbody falls by default.
            b.transform.position = b.transform.position + b.velocity * Time.deltaTime;
            b.velocity = b.velocity * (1 - 2 * Time.deltaTime);
            b.velocity = b.velocity.magnitude < 0.05f ? Vector3.zero : b.velocity;
        }
        var kutular = Object.FindObjectsOfType<Collider>();
        foreach (var t in kutular.Where(c => c.isTrigger))
        {
            foreach (var n in kutular.Where(n => !n.isTrigger && n.GetType() == t.GetType()))
            {
                // Only the other object's centre is tested against the box, and only that object
                // gets the message. Unity tests the shapes' overlap and also tells the trigger's
                // own object.
                bool simdi = t.Icinde(n.transform.position);
                if (simdi != icerde.Contains((t, n.gameObject)))
                {
                    _ = simdi ? icerde.Add((t, n.gameObject)) : icerde.Remove((t, n.gameObject));
                    n.gameObject.SendMessage((simdi ? "OnTriggerEnter" : "OnTriggerExit") + (t is Collider2D ? "2D" : ""), t);
                }
            }
        }
        GameObject.Sahne().ForEach(o => o.SendMessage("Update"));
        foreach (var o in silinecek)
        {
            Sil(o);
        }
        silinecek.Clear();
        Input.degisen.Clear();
    }

    static void Sil(GameObject o)
    {
        o.sahnede = false;
        o.Cocuklar().ForEach(Sil);
    }

    public static void Reset()
    {
        GameObject.hepsi.Clear();
        PlayerPrefs.kayit.Clear();
        Input.basili.Clear();
        icerde.Clear();
        Time.timeScale = 1;
        Social.localUser.authenticated = false;
    }
}

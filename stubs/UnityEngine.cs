// Stand-in for the Unity engine, without rendering: sounds, triggers and logs are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2 {
    public float x, y;
    public Vector2(float x, float y){ this.x = x; this.y = y; }
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
}

public class Object {
    public string name;
    /// <summary>
    /// Removes the object from the scene at once; Unity defers destruction until after the current
    /// update loop.
    /// </summary>
    public static void Destroy(GameObject obj){ Application.scene.Remove(obj); }

    public static GameObject Instantiate(GameObject original){
        // The copy gets a fresh Transform at the origin, unlike Unity, whose clone keeps the
        // original's position.
        GameObject copy = new GameObject(original.name){ tag = original.tag };
        foreach(Component c in original.components) copy.Add((Component)c.MemberwiseClone());
        return copy;
    }
}

public class GameObject : Object {
    public string tag = "Untagged";
    public Transform transform;
    public bool activeInHierarchy = true;
    internal List<Component> components = new();
    internal bool started;

    public GameObject(string name){
        this.name = name;
        transform = new Transform{ gameObject = this };
        Application.scene.Add(this);
    }

    public GameObject gameObject => this;
    public void SetActive(bool value){ activeInHierarchy = value; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

    internal Component Add(Component c){
        c.gameObject = this;
        components.Add(c);
        c.Call("Awake");
        return c;
    }

    /// <summary>
    /// A method that no component has is silently skipped; Unity's SendMessage by default logs an
    /// error when nothing receives it.
    /// </summary>
    public void SendMessage(string methodName, object value = null){
        foreach(Component c in components.ToArray()) c.Call(methodName, value);
    }
}

public class Component : Object {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;

    internal void Call(string method, object value = null){
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(this, value == null ? null : new[]{ value });
    }
}

public class MonoBehaviour : Component {
    public void StartCoroutine(IEnumerator routine){
        if(routine.MoveNext()) Application.coroutines.Add(routine);
    }
}

public class Transform : Component { public Vector3 position, eulerAngles; public Transform parent; }

public class Rigidbody2D : Component {
    public bool isKinematic;
    public Vector2 velocity;
    void FixedUpdate(){
        if(isKinematic) return;
        velocity.y -= 9.81f * Time.deltaTime;
        transform.position.y += velocity.y * Time.deltaTime;
    }
}

public class Collider2D : Component { public bool isTrigger; }
public class CircleCollider2D : Collider2D { }
public struct ContactPoint2D { public Vector2 point; }
public class Collision2D { public Transform transform; public ContactPoint2D[] contacts; }
public class Animator : Component {
    public bool enabled = true;
    public void SetTrigger(string name){ Debug.Log("animation " + name); }
}
public class ParticleSystem : Component { public void Play(){ } }
public class Camera : Component {
    public static Camera main;
    public float orthographicSize = 5;
    void Awake(){ main = this; }
}
public class AudioClip : Object { }
public class Sprite : Object { }
public class AudioSource : Component {
    public float volume = 1;
    public void PlayOneShot(AudioClip clip){ Debug.Log("sound " + clip.name); }
}
public enum TouchPhase { Began }
public struct Touch { public TouchPhase phase; }

// What the host says the player did this frame.
public static class Input {
    public static bool mouseButtonDown;
    public static int touchCount;
    public static Touch[] touches;
    /// <summary>
    /// Ignores the button number.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => mouseButtonDown;
    public static bool GetButtonUp(string buttonName) => false;
}

/// <summary>
/// A constant step, where Unity's varies from frame to frame; Frame also runs FixedUpdate exactly
/// once per frame.
/// </summary>
public static class Time { public const float deltaTime = 0.02f; }
public static class Mathf { public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max); }
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
public static class Debug { public static void Log(object message){ Console.WriteLine(message); } }

public static class PlayerPrefs {
    private static Dictionary<string, int> values = new();
    public static int GetInt(string key) => values.GetValueOrDefault(key);
    public static void SetInt(string key, int value){ values[key] = value; }
}

public static class Application {
    public static string loadedLevelName;
    public static List<GameObject> scene = new();
    internal static List<IEnumerator> coroutines = new();

    public static void LoadLevel(string name){
        scene.Clear();
        coroutines.Clear();
        loadedLevelName = name;
    }

    public static void Frame(){
        foreach(GameObject g in scene.Where(g => !g.started).ToArray()){
            g.started = true;
            g.SendMessage("Start");
        }
        foreach(string message in new[]{ "FixedUpdate", "Update", "LateUpdate" }){
            foreach(GameObject g in scene.ToArray()) g.SendMessage(message);
        }
        coroutines.RemoveAll(c => !c.MoveNext());
    }
}

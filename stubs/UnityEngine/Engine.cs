// Stands in for the Unity engine: what the game and the example call. Host runs the example's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
    public string name;

    public static T Instantiate<T>(T original) where T : Object {
        GameObject source = (original as Component).gameObject, clone = new GameObject(source.name + "(Clone)");
        foreach (Component c in source.components) {
            clone.Add((Component)c.MemberwiseClone());
        }
        return (T)(Object)clone.components[source.components.IndexOf(original as Component)];
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
        T clone = Instantiate(original);
        (clone as Component).transform.position = position;
        return clone;
    }

    /// <summary>
    /// Unity destroys at the end of the frame and also accepts a component; this stub removes the
    /// GameObject at once and takes only a GameObject.
    /// </summary>
    public static void Destroy(Object obj) => GameObject.all.Remove((GameObject)obj);
    /// <summary>
    /// This stub takes only a GameObject, whereas Unity also accepts a component and keeps its
    /// GameObject.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    public static T[] FindObjectsOfType<T>() where T : Object => GameObject.all.SelectMany(g => g.components).OfType<T>().ToArray();
}

public class GameObject : Object {
    internal static List<GameObject> all = new();
    internal List<Component> components = new();
    internal bool kept;
    public Transform transform;

    public GameObject(string name) {
        this.name = name;
        AddComponent<Transform>();
        all.Add(this);
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
    public static GameObject Find(string name) => all.Find(g => g.name == name);

    internal Component Add(Component c) {
        c.gameObject = this;
        if (c is Transform t) {
            components.Remove(transform);
            transform = t;
        }
        components.Add(c);
        if (c is MonoBehaviour b) {
            b.started = false;
            b.Send("Awake");
        }
        return c;
    }
}

public class Component : Object {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component {
    public Vector3 position;
    public Quaternion rotation;
    List<Transform> children = new();
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];
    /// <summary>
    /// This stub only adds the transform to the new parent's child list; Unity also detaches it
    /// from the old parent and sets its parent.
    /// </summary>
    public void SetParent(Transform parent) => parent.children.Add(this);
}

public class RectTransform : Transform {
    public Vector2 anchorMin, anchorMax, anchoredPosition;
}

public class MonoBehaviour : Component {
    public bool enabled = true;
    internal bool started;

    internal void Send(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    public void Invoke(string methodName, float time) => StartCoroutine(Delay(methodName, time));

    public void StartCoroutine(IEnumerator routine) {
        if (routine.MoveNext()) {
            Host.routines.Add((this, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }

    IEnumerator Delay(string methodName, float time) {
        yield return new WaitForSeconds(time);
        Send(methodName);
    }
}

public class WaitForSeconds {
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Host {
    internal static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();
    internal static string loading;
    public static Action<string> scenes;
    public static string scene;

    public static void Step(float deltaTime) {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        if (loading != null) {
            GameObject.all.RemoveAll(g => !g.kept);
            scene = loading;
            loading = null;
            scenes(scene);
        }
        MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
        foreach (MonoBehaviour b in behaviours.Where(b => !b.started)) {
            b.started = true;
            b.Send("Start");
        }
        foreach (MonoBehaviour b in behaviours.Where(b => GameObject.all.Contains(b.gameObject))) {
            b.Send("Update");
        }
        foreach (var r in routines.Where(r => r.at <= Time.time).ToArray()) {
            routines.Remove(r);
            if (GameObject.all.Contains(r.owner.gameObject)) {
                r.owner.StartCoroutine(r.routine);
            }
        }
        Input.down.Clear();
        Input.up.Clear();
    }

    public static void SetKey(KeyCode key, bool pressed) {
        if (pressed && Input.held.Add(key)) {
            Input.down.Add(key);
        } else if (!pressed && Input.held.Remove(key)) {
            Input.up.Add(key);
        }
    }
}

public enum KeyCode { LeftArrow, RightArrow, Alpha1, Alpha2, Alpha3 }

public static class Input {
    internal static HashSet<KeyCode> held = new(), down = new(), up = new();
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    public static bool GetKeyUp(KeyCode key) => up.Contains(key);
}

public static class Time {
    public static float deltaTime, time;
}

public static class Mathf {
    public static int Min(int a, int b) => Math.Min(a, b);
}

public struct Vector2 {
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
}

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
}

public struct Quaternion { }

public struct Color {
    public float r, g, b, a;
    public static Color red => new Color(1, 0, 0, 1);
    public static Color green => new Color(0, 1, 0, 1);
    public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
}

public class HideInInspector : Attribute { }

public class Animator : Component {
    Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class SpriteRenderer : Component {
    public Color color;
}

public class AudioClip : Object { }

public class AudioSource : Component {
    /// <summary>
    /// This stub prints the clip name and volume instead of playing sound as Unity does.
    /// </summary>
    public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine("sound: " + clip.name + " at " + volumeScale);
}

public static class Handheld {
    /// <summary>
    /// This stub prints instead of vibrating the device.
    /// </summary>
    public static void Vibrate() => Console.WriteLine("vibrate");
}

public static class PlayerPrefs {
    /// <summary>
    /// Values live only in memory for one run, unlike Unity's PlayerPrefs, which persist between
    /// runs.
    /// </summary>
    static Dictionary<string, float> values = new();
    public static int GetInt(string key, int defaultValue = 0) => (int)GetFloat(key, defaultValue);
    public static void SetInt(string key, int value) => values[key] = value;
    public static float GetFloat(string key, float defaultValue) => values.GetValueOrDefault(key, defaultValue);
    public static void SetFloat(string key, float value) => values[key] = value;
}

// Stand-in for the Unity engine, which is not rebuilt here: the members that the scripts call,
// run by the player loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the Unity types the scripts touch as plain C# objects. Each GameObject registers
    /// itself in Engine.objects when built and keeps its components in a list, and MonoBehaviour
    /// queues coroutines on Engine.routines. Sounds, animations, logs, URLs and quitting are
    /// printed through Engine.Print instead of played or performed.
    /// </summary>
    public class Object
    {
        public string name;

        public static Object FindObjectOfType(Type type)
        {
            return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeSelf;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Routine(routine);
            Engine.routines.Add(running);
            running.Step(0);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Unlike Unity's Camera.main, which takes only an enabled camera, this ignores the
        /// component's enabled flag and checks only the object's active state and tag.
        /// </summary>
        public static Camera main => Engine.objects.Where(o => o.activeSelf && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Canvas : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName)
        {
            Engine.Print("animation " + stateName + " on " + gameObject.name);
        }
    }

    public class SkinnedMeshRenderer : Component
    {
        public Material material;
    }

    public class Material : Object
    {
    }

    public class Mesh : Object
    {
        public Vector3[] vertices;
        public Vector3[] normals;
        public Vector4[] tangents;
        public int vertexCount => vertices.Length;
    }

    public class AudioClip : Object
    {
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Engine.Print("sound " + clip.name + " at " + position + ", volume " + AudioListener.volume);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Application
    {
        public static int loadedLevel => Engine.level;

        public static void LoadLevel(string name)
        {
            LoadLevel(Engine.IndexOf(name));
        }

        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }

        public static void OpenURL(string url)
        {
            Engine.Print("url " + url);
        }

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.quit = true;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the run and are never written to disk, unlike
        /// Unity's PlayerPrefs.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.pressed == key;
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }

        /// <summary>
        /// An empty argument list throws here, from Linq's Min, whereas Unity's Mathf.Min returns
        /// 0.
        /// </summary>
        public static int Min(params int[] values)
        {
            return values.Min();
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x; this.y = y; this.z = z; this.w = w;
        }

        public static Vector4 operator *(Vector4 a, float d) => new Vector4(a.x * d, a.y * d, a.z * d, a.w * d);
        public static implicit operator Vector3(Vector4 v) => new Vector3(v.x, v.y, v.z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public static Color blue => new Color(0, 0, 1, 1);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print("log " + message);
        }

        public static void LogError(object message)
        {
            Engine.Print("error " + message);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest)
        {
            Engine.lines.Add((start, end));
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class ExecuteInEditMode : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
}

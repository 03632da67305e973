// A plain stand-in for the Unity engine: only the members that the scripts in src/ and the start
// call, each doing plain work so that the game's own code can run outside the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { A, D, E, I, O, P, S, W, Space, LeftShift }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public class GameObject
    {
        public readonly string name;
        public readonly Transform transform;
        public bool activeSelf = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>Calls the named method on every script of this object, unless the object is off.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeSelf) { return; }
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                var m = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m == null) { continue; }
                var p = m.GetParameters();
                m.Invoke(script, p.Length == 0 ? null : new[] { Convert.ChangeType(value, p[0].ParameterType) });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    /// <summary>Position, and a heading in degrees about the up axis that forward and right follow.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public float heading;
        float rad => heading * MathF.PI / 180;
        public Vector3 forward => new Vector3(MathF.Sin(rad), 0, MathF.Cos(rad));
        public Vector3 right => new Vector3(MathF.Cos(rad), 0, -MathF.Sin(rad));
        public void Rotate(Vector3 axis, float angle) { heading = ((heading + axis.y * angle) % 360 + 360) % 360; }
    }

    /// <summary>Moves its object over a flat floor at y = 0.</summary>
    public class CharacterController : Component
    {
        public bool isGrounded;
        public void Move(Vector3 motion)
        {
            var p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) { p.y = 0; }
            transform.position = p;
        }
    }

    /// <summary>Keeps its bools and triggers as flags.</summary>
    public class Animator : Component
    {
        public readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { flags[name] = value; }
        public void SetTrigger(string name) { flags[name] = true; }
        public void ResetTrigger(string name) { flags[name] = false; }
    }

    /// <summary>The keys held in this frame; the start sets them before each frame.</summary>
    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        public static void Hold(IEnumerable<KeyCode> keys)
        {
            var now = keys.ToHashSet();
            pressed = now.Except(held).ToHashSet();
            held = now;
        }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    /// <summary>Ints kept as key=value lines in a plain file in the working directory.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> Read() => File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => Read().GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value)
        {
            var all = Read();
            all[key] = value;
            File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Records the name of the scene last loaded; there are no scenes to load here.</summary>
    public static class SceneManager
    {
        public static string loaded;
        public static void LoadScene(string sceneName) { loaded = sceneName; }
    }
}

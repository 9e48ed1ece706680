// Stand-in for the Unity engine: a plain replacement for the UnityEngine classes that the scripts
// call, plus what the engine's part (the example, the tests) needs to drive them. Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class GameObject
    {
        // The objects of the scene that is loaded; loading another scene starts an empty list.
        internal static readonly List<GameObject> inScene = new List<GameObject>();

        private readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            inScene.Add(this);
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T found) return found;
            return default;
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // Calls the method of that name on each component that has one, as the engine sends its
        // messages; a method that returns an IEnumerator runs as a coroutine to its end.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null) continue;
                var result = method.Invoke(component,
                    method.GetParameters().Length == 1 ? new[] { value } : null);
                if (result is IEnumerator coroutine)
                    while (coroutine.MoveNext())
                        if (coroutine.Current is WaitForSeconds wait)
                            Thread.Sleep(TimeSpan.FromSeconds(wait.seconds));
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public string tag => gameObject.tag;
        public string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);
    }

    // A box collider: the engine's part places its centre and size.
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class AudioClip
    {
    }

    public class AudioSource : Component
    {
        public bool playOnAwake = true;
        public AudioClip clip;
        public bool isPlaying;

        public void Play() => isPlaying = clip != null;
    }

    public class ParticleSystem
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class GUITexture : Behaviour
    {
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Input
    {
        private static int? pressed;
        public static Vector3 mousePosition;

        public static bool GetMouseButtonDown(int button) => pressed == button;

        // The engine's part: the button goes down at the screen point for the frame run inside.
        public static void Press(int button, Vector3 point, Action frame)
        {
            pressed = button;
            mousePosition = point;
            try { frame(); }
            finally { pressed = null; }
        }
    }

    // The main camera looks along +z: the screen point (x, y) is the ray from (x, y, 0).
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Ray ScreenPointToRay(Vector3 point) =>
            new Ray(new Vector3(point.x, point.y, 0), new Vector3(0, 0, 1));
    }

    public static class Physics
    {
        // The nearest box of an active GameObject that the ray meets within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            var nearest = maxDistance;
            foreach (var gameObject in GameObject.inScene)
            {
                var box = gameObject.GetComponent<Collider>();
                if (!gameObject.active || box == null) continue;
                var near = Enter(ray, box);
                if (near <= nearest)
                {
                    nearest = near;
                    hit.collider = box;
                }
            }
            return hit.collider != null;
        }

        // Where the ray enters the box (slab method), or infinity where it misses.
        private static float Enter(Ray ray, Collider box)
        {
            float near = 0, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] c = { box.center.x, box.center.y, box.center.z };
            float[] s = { box.size.x, box.size.y, box.size.z };
            for (var i = 0; i < 3; i++)
            {
                float low = c[i] - s[i] / 2, high = c[i] + s[i] / 2;
                if (d[i] == 0)
                {
                    if (o[i] < low || o[i] > high) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (low - o[i]) / d[i], t2 = (high - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : float.PositiveInfinity;
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static Scene active;

        // Scenes are not written: loading one destroys the scene's objects (each gets OnDestroy)
        // and makes the new one active.
        public static void LoadScene(string name)
        {
            foreach (var gameObject in GameObject.inScene.ToArray()) gameObject.SendMessage("OnDestroy");
            GameObject.inScene.Clear();
            active.name = name;
            Debug.Log("Scene loaded: " + name);
        }

        public static Scene GetActiveScene() => active;
    }
}

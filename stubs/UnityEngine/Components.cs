// Stand-in for Unity's components, assets, physics, device and storage classes: only what the
// game's scripts call. The host sets what a device or the Inspector would (Input, SystemInfo,
// materials, animator parameters, camera size).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type requiredComponent) => type = requiredComponent;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SerializeField : Attribute { }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    public class AudioClip : Object { }

    public class Texture : Object { }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        public static Shader Find(string name) => shaders.TryGetValue(name, out Shader s) ? s : shaders[name] = new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;
        public Material(Shader shader) => this.shader = shader;
    }

    /// <summary>Reads the blank placeholder assets under Resources beside the build, typed by extension.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static string Folder(string path) => Path.Combine(AppContext.BaseDirectory, "Resources", path);

        public static Object Load(string path) => LoadAll<Object>(Path.GetDirectoryName(path)).FirstOrDefault(a => a.name == Path.GetFileName(path));

        public static T[] LoadAll<T>(string path) where T : Object
        {
            if (!Directory.Exists(Folder(path))) return new T[0];
            return Directory.GetFiles(Folder(path)).OrderBy(f => f, StringComparer.Ordinal).Select(Asset).OfType<T>().ToArray();
        }

        static Object Asset(string file)
        {
            if (!assets.TryGetValue(file, out Object asset))
            {
                asset = Path.GetExtension(file) switch
                {
                    ".wav" => new AudioClip(),
                    ".png" => new Texture(),
                    ".mat" => new Material(Shader.Find("Skybox/6 Sided")),
                    _ => null
                };
                if (asset != null) asset.name = Path.GetFileNameWithoutExtension(file);
                assets[file] = asset;
            }
            return asset;
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> keys = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => keys[key] = value;
        public static int GetInt(string key) => keys.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetString(string key, string value) => keys[key] = value;
        public static bool HasKey(string key) => keys.ContainsKey(key);
        public static void DeleteAll() => keys.Clear();
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        /// <summary>Every clip played, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play() => Record(clip);
        public void PlayOneShot(AudioClip clip) => Record(clip);

        void Record(AudioClip clip)
        {
            played.Add(clip);
            Debug.Log(gameObject.name + " plays " + (clip ? clip.name : "no clip"));
        }
    }

    /// <summary>Keeps the bool parameters that its controller declares in bools, and the state played.</summary>
    public class Animator : Component
    {
        public bool applyRootMotion;
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public string state;

        public void SetBool(string name, bool value)
        {
            if (name != null && bools.ContainsKey(name)) bools[name] = value;
            else Debug.Log("Parameter '" + name + "' does not exist.");
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void Play(string stateName) => state = stateName;
    }

    public class Renderer : Component
    {
        Material[] own = new Material[0];
        /// <summary>A new array of the renderer's own materials; setting it takes a copy.</summary>
        public Material[] materials
        {
            get => (Material[])own.Clone();
            set => own = (Material[])value.Clone();
        }
    }

    public class SkinnedMeshRenderer : Renderer { }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezeRotationX = 16, FreezeRotationZ = 64 }

    /// <summary>Keeps its settings and velocity; nothing is simulated.</summary>
    public class Rigidbody : Component
    {
        public float mass = 1, drag, angularDrag = 0.05f;
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
    }

    public class Camera : Component
    {
        public int pixelWidth = 1920, pixelHeight = 1080;
        public float fieldOfView = 60;

        /// <summary>The direction of the ray from the camera through a screen point.</summary>
        internal Vector3 ScreenDirection(Vector2 point)
        {
            float tan = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            var local = new Vector3((2 * point.x / pixelWidth - 1) * tan * pixelWidth / pixelHeight, (2 * point.y / pixelHeight - 1) * tan, 1);
            return (transform.rotation * local).normalized;
        }
    }

    /// <summary>A box centred on its object's position, sized by its scale.</summary>
    public class Collider : Component { }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        /// <summary>The nearest active collider that the ray enters within maxDistance and the layer mask.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = -1)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Engine.Active().Where(g => (layerMask & 1 << g.layer) != 0).SelectMany(g => g.components).OfType<Collider>())
            {
                if (Enters(c.transform, origin, direction.normalized, out float distance) && distance <= maxDistance && distance < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { point = origin + direction.normalized * distance, distance = distance, collider = c };
                }
            }
            return hitInfo.collider != null;
        }

        /// <summary>Where a ray enters an object's box; a box that holds the ray's start is not entered.</summary>
        internal static bool Enters(Transform box, Vector3 origin, Vector3 direction, out float distance)
        {
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            float[] c = { box.position.x, box.position.y, box.position.z }, h = { box.localScale.x / 2, box.localScale.y / 2, box.localScale.z / 2 };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (MathF.Abs(d[i]) < 1e-6f)
                {
                    if (MathF.Abs(o[i] - c[i]) > h[i]) near = float.PositiveInfinity;
                    continue;
                }
                float t1 = (c[i] - h[i] - o[i]) / d[i], t2 = (c[i] + h[i] - o[i]) / d[i];
                near = MathF.Max(near, MathF.Min(t1, t2));
                far = MathF.Min(far, MathF.Max(t1, t2));
            }
            distance = near;
            return near >= 0 && near <= far;
        }
    }

    public enum KeyCode { Space = 32 }

    public class Gyroscope
    {
        public bool enabled;
        public Quaternion attitude = Quaternion.identity;
    }

    /// <summary>Set by the host as the device would; the events (key down or up, axes, scroll) last one frame.</summary>
    public static class Input
    {
        public static bool anyKey, anyKeyDown;
        public static Vector2 mouseScrollDelta;
        public static readonly Gyroscope gyro = new Gyroscope();
        public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

        internal static void ClearEvents()
        {
            keysUp.Clear();
            axes.Clear();
            mouseScrollDelta = new Vector2();
        }
    }

    public static class SystemInfo
    {
        public static bool supportsGyroscope;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }
}

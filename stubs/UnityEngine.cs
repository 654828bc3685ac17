// Stand-in for the Unity engine (UnityEngine, its legacy 4.x API). Unity can't run here and is not
// rebuilt: this holds only the members the game's scripts call, each doing its plain work. The
// engine's own part (scenes, the frame loop, GUI and sound records) is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Removal happens at once here, while Unity destroys at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                Engine.objects.Remove(gameObject);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        // Runs the routine up to its first yield now; the frame loop takes one step a frame after.
        public void StartCoroutine(IEnumerator routine)
        {
            // Any yielded value waits one frame here, whereas Unity waits out values such as
            // WaitForSeconds.
            if (routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        // A new object belongs to the scene that is loaded.
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }

        /// <summary>
        /// Only the flag changes here, while Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // As Unity does: what RequireComponent names comes first, null public GUIStyle fields are
        // filled as the serializer fills them, then Awake.
        private Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(require.type.IsInstanceOfType))
                {
                    AddComponent(require.type);
                }
            }
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
                {
                    field.SetValue(component, new GUIStyle { name = field.Name });
                }
            }
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        // Calls the method of that name on each of the object's scripts that has one.
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Call(script, methodName, value);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Quaternion rotation { get { return Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); } }

        // Moves in the object's own space.
        public void Translate(float x, float y, float z)
        {
            position += rotation * new Vector3(x, y, z);
        }

        // Turns about the object's own axes. The angles add, which is exact for turns about one
        // axis, the only kind the scripts make.
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles += new Vector3(xAngle, yAngle, zAngle);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        /// <summary>
        /// The comparison is exact here, while Unity's == treats vectors that are very close as
        /// equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 v && this == v; }
        public override int GetHashCode() { return HashCode.Combine(x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        // Unity's order: about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, 0, 1, 0) * AngleAxis(x, 1, 0, 0) * AngleAxis(z, 0, 0, 1);
        }

        private static Quaternion AngleAxis(float degrees, float axisX, float axisY, float axisZ)
        {
            double half = degrees * Math.PI / 360;
            float sin = (float)Math.Sin(half);
            return new Quaternion(axisX * sin, axisY * sin, axisZ * sin, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(turned.x, turned.y, turned.z);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    public static class Mathf
    {
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed here, unlike Unity, which reports the actual screen or window.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.log.Add(message.ToString());
        }
    }

    public static class Resources
    {
        // Finds path.* under Resources beside the program.
        public static Object Load(string path)
        {
            string directory = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string name = Path.GetFileName(path);
            bool found = Directory.Exists(directory) && Directory.GetFiles(directory, name + ".*").Length > 0;
            // Any file of that name gives an AudioClip here, whatever its type, while Unity loads
            // the asset as its own type.
            return found ? new AudioClip { name = name } : null;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool loop;
        public bool mute;
        public AudioClip clip;
        public float pitch = 1f;

        public void Play()
        {
            Engine.Played(clip, mute);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Engine.Played(clip, mute);
        }

        /// <summary>
        /// volumeScale is ignored here, while Unity scales the clip's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Engine.Played(clip, mute);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are held in memory only, so they are lost when the program ends, while Unity
        /// stores them on disk.
        /// </summary>
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            values.TryGetValue(key, out int value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>
        /// This is always false here.
        /// </summary>
        public static bool isEditor { get { return false; } }

        // The scene changes at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.nextScene = name;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation operation = new AsyncOperation { scene = name };
            Engine.loading.Add(operation);
            return operation;
        }
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Input
    {
        internal static readonly List<KeyCode> keysDown = new List<KeyCode>();
        internal static float horizontal, vertical;

        public static Touch[] touches { get; internal set; } = new Touch[0];

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            // The set value is returned at once, while Unity smooths keyboard axes. An unknown
            // axis gives 0 here, where Unity throws.
            return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0;
        }
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Space, UpArrow, LeftArrow, RightArrow }

    public static class GUI
    {
        public static GUISkin skin;

        public static bool Button(Rect position, string text)
        {
            return Button(position, text, null);
        }

        // True in the frame of a click inside it, for the first button drawn that holds the point.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Engine.Draw("Button", text, style, position);
            if (Engine.click is Vector2 point && position.Contains(point))
            {
                Engine.click = null;
                return true;
            }
            return false;
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Engine.Draw("Label", text, style, position);
        }

        public static void Box(Rect position, string text)
        {
            Engine.Draw("Box", text, null, position);
        }

        public static void Box(Rect position, Texture image)
        {
            Engine.Draw("Box", image.name, null, position);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Engine.Draw("Texture", image.name, null, position);
        }
    }

    public class GUIStyle
    {
        public string name;
        public int fontSize;

        // Each character is taken as half the font size wide; 0 is the default size, 13.
        public Vector2 CalcSize(GUIContent content)
        {
            float size = fontSize > 0 ? fontSize : 13;
            return new Vector2(content.text.Length * size / 2, size);
        }
    }

    public class GUIContent
    {
        public string text;

        public GUIContent(string text)
        {
            this.text = text;
        }
    }

    public class GUISkin : Object
    {
    }

    public class Texture : Object
    {
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class Collider : Component
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}

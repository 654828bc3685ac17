// Stand-in for the Unity engine's own part, and the small public entry the host drives it by: the
// scenes the host registers, the frame loop that calls the scripts, the input of the next frame,
// and what a frame drew, played and logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Drawing
    {
        public string kind;
        public string text;
        public string style;
        public Rect rect;
    }

    public static class Engine
    {
        private const float step = 1f / 60;

        // Each scene's builder makes its objects, as a scene file holds them.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string sceneName { get; private set; }
        public static readonly List<GameObject> objects = new List<GameObject>();
        // The GUI calls of the last frame.
        public static readonly List<Drawing> drawn = new List<Drawing>();
        // Sounds played and ads loaded, shown or destroyed, for the host to read and clear.
        public static readonly List<string> events = new List<string>();
        public static readonly List<string> log = new List<string>();

        internal static string nextScene;
        internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        internal static Vector2? click;

        // Statics and PlayerPrefs stay; the old scene's objects go.
        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            objects.Clear();
            loading.Clear();
            drawn.Clear();
            sceneName = name;
            build();
        }

        public static void Click(float x, float y)
        {
            click = new Vector2(x, y);
        }

        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        public static void SetAxes(float horizontal, float vertical)
        {
            Input.horizontal = horizontal;
            Input.vertical = vertical;
        }

        public static void SetTouches(params Touch[] touches)
        {
            Input.touches = touches;
        }

        public static void Frame()
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts)
            {
                Call(script, "FixedUpdate");
            }
            foreach (MonoBehaviour script in scripts)
            {
                Call(script, "Update");
            }
            foreach (MonoBehaviour script in scripts)
            {
                foreach (IEnumerator routine in script.coroutines.ToList())
                {
                    if (!routine.MoveNext())
                    {
                        script.coroutines.Remove(routine);
                    }
                }
            }
            drawn.Clear();
            foreach (MonoBehaviour script in scripts)
            {
                Call(script, "OnGUI");
            }
            foreach (AsyncOperation operation in loading)
            {
                operation.progress = Math.Min(1, operation.progress + 0.25f);
                if (operation.progress >= 1)
                {
                    operation.isDone = true;
                    nextScene = operation.scene;
                }
            }
            loading.RemoveAll(operation => operation.isDone);
            Input.keysDown.Clear();
            Input.touches = new Touch[0];
            click = null;
            if (nextScene != null)
            {
                string name = nextScene;
                nextScene = null;
                LoadScene(name);
            }
        }

        // Messages are found by name whatever their access, as Unity calls private ones.
        internal static void Call(Component component, string message, params object[] args)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }

        internal static void Draw(string kind, string text, GUIStyle style, Rect rect)
        {
            drawn.Add(new Drawing { kind = kind, text = text, style = style?.name, rect = rect });
        }

        internal static void Played(AudioClip clip, bool mute)
        {
            if (clip != null)
            {
                events.Add("sound " + clip.name + (mute ? " (muted)" : ""));
            }
        }
    }
}

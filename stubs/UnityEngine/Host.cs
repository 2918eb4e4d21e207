// Stand-in for the engine's player loop: the host side that a test or the example drives.
// Host.Frame runs one frame as the engine does (Start for new scripts, FixedUpdate, Update,
// coroutines, then deferred destroys and a pending scene load); Host.Tap and Host.PressKey set the
// input of the next frame; Host.Reset clears everything for the next test.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<KeyCode> keysNextFrame = new HashSet<KeyCode>();
        static bool tapNextFrame;
        static int frameCount;

        /// <summary>
        /// The mouse button goes down in the next frame and up in the one after.
        /// </summary>
        public static void Tap() => tapNextFrame = true;

        /// <summary>
        /// The key goes down in the next frame.
        /// </summary>
        public static void PressKey(KeyCode key) => keysNextFrame.Add(key);

        /// <summary>
        /// Adds a script as a scene file holds it: every unset engine-object field gets a fresh
        /// object of its own (a GameObject hidden, an array three), other unset lists, arrays and
        /// strings come empty, as the engine deserializes them; wire sets the rest, then the
        /// script wakes with its object.
        /// </summary>
        public static T Add<T>(GameObject go, Action<T> wire = null) where T : MonoBehaviour
        {
            bool active = go.activeSelf;
            go.activeSelf = false;
            T script = go.AddComponent<T>();
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type type = field.FieldType;
                object value = field.GetValue(script);
                if (type.IsArray && (value as Array)?.Length is null or 0 && Fillable(type.GetElementType()))
                {
                    var array = Array.CreateInstance(type.GetElementType(), 3);
                    for (int i = 0; i < array.Length; i++)
                        array.SetValue(Fresh(type.GetElementType(), field.Name + i), i);
                    field.SetValue(script, array);
                }
                else if (value is null)
                    field.SetValue(script, Fillable(type) ? Fresh(type, field.Name) : Empty(type));
            }
            wire?.Invoke(script);
            go.activeSelf = active;
            Wake(go);
            return script;
        }

        static object Empty(Type type)
        {
            if (type == typeof(string))
                return "";
            if (type.IsArray)
                return Array.CreateInstance(type.GetElementType(), 0);
            return typeof(IList).IsAssignableFrom(type) ? Activator.CreateInstance(type) : null;
        }

        static bool Fillable(Type type) => type.Assembly == typeof(Host).Assembly && !type.IsAbstract && typeof(Object).IsAssignableFrom(type);

        static object Fresh(Type type, string name)
        {
            if (type == typeof(GameObject))
                return new GameObject(name) { activeSelf = false };
            if (typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name);
                return type == typeof(Transform) ? go.transform : go.AddComponentInternal(type);
            }
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        /// <summary>
        /// Runs one frame of the given length in real seconds; scripts see it scaled by Time.timeScale.
        /// </summary>
        public static void Frame(float seconds = 1f / 60f)
        {
            frameCount++;
            Input.mouseUp = Input.mouseDown;
            Input.mouseDown = tapNextFrame;
            tapNextFrame = false;
            Input.keysDown.Clear();
            Input.keysDown.UnionWith(keysNextFrame);
            keysNextFrame.Clear();

            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.unscaledTime += seconds;
            Time.scaledTime += Time.deltaTime;

            for (bool any = true; any;)
            {
                any = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                {
                    if (mb.awoken && !mb.started && mb.enabled && Live(mb))
                    {
                        mb.started = true;
                        any = true;
                        Call(mb, "Start", null);
                    }
                }
            }
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour mb in behaviours.ToArray())
                {
                    if (mb.started && mb.enabled && Live(mb))
                        Call(mb, message, null);
                }
            }
            foreach (Coroutine routine in coroutines.ToArray())
            {
                if (!Live(routine.owner))
                    coroutines.Remove(routine);
                else if (Due(routine))
                    Step(routine);
            }
            DestroyPending();
            LoadPendingScene();
        }

        /// <summary>
        /// Runs frames of the given length until that many real seconds have passed.
        /// </summary>
        public static void Run(float seconds, float frame = 1f / 60f)
        {
            for (float passed = 0; passed < seconds - 1e-4f; passed += frame)
                Frame(frame);
        }

        /// <summary>
        /// Destroys every object and clears saved preferences, time, input and the active scene.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
                go.destroyed = true;
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            PlayerPrefs.DeleteAll();
            Time.scaledTime = Time.unscaledTime = 0;
            Time.deltaTime = Time.unscaledDeltaTime = 0;
            Time.timeScale = 1f;
            Input.mouseDown = Input.mouseUp = tapNextFrame = false;
            Input.keysDown.Clear();
            keysNextFrame.Clear();
            SceneManager.activeScene = new Scene { name = "0", buildIndex = 0 };
            SceneManager.pending = null;
            Application.targetFrameRate = -1;
            RenderSettings.fogColor = default;
            Handheld.vibrations = 0;
        }

        static bool Live(MonoBehaviour mb) => !mb.IsDead && mb.gameObject.activeInHierarchy;

        /// <summary>
        /// Awake for every script of an object that has become active, children included.
        /// </summary>
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy)
                return;
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(false))
            {
                if (!mb.awoken && Live(mb))
                {
                    mb.awoken = true;
                    Call(mb, "Awake", null);
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine(owner, routine);
            Step(coroutine);
            if (!coroutine.done)
                coroutines.Add(coroutine);
            return coroutine;
        }

        internal static void StopInactiveCoroutines() => coroutines.RemoveAll(c => !Live(c.owner));

        static bool Due(Coroutine c)
        {
            if (c.frameYielded >= frameCount)
                return false;
            double now = c.realtime ? Time.unscaledTime : Time.scaledTime;
            return now + 1e-5 >= c.resumeAt;
        }

        /// <summary>
        /// Runs the coroutine to its next wait; a nested IEnumerator runs to its end first.
        /// </summary>
        static void Step(Coroutine c)
        {
            c.resumeAt = 0;
            c.realtime = false;
            c.frameYielded = frameCount;
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                if (!MoveNext(top))
                {
                    c.stack.Pop();
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator nested:
                        c.stack.Push(nested);
                        continue;
                    case WaitForSeconds wait:
                        c.resumeAt = Time.scaledTime + wait.seconds;
                        return;
                    case WaitForSecondsRealtime wait:
                        c.realtime = true;
                        c.resumeAt = Time.unscaledTime + wait.seconds;
                        return;
                    default:
                        return;
                }
            }
            c.done = true;
            coroutines.Remove(c);
        }

        static bool MoveNext(IEnumerator routine)
        {
            try
            {
                return routine.MoveNext();
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// Calls a method of a script by name, private or public, as the engine calls messages.
        /// Returns null where the script has no such method.
        /// </summary>
        internal static object Call(MonoBehaviour mb, string methodName, object value)
        {
            for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int count = m.GetParameters().Length;
                    if (m.Name != methodName || count > 1)
                        continue;
                    try
                    {
                        return m.Invoke(mb, count == 1 ? new[] { value } : null);
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                }
            }
            return null;
        }

        static void DestroyPending()
        {
            foreach (Object obj in pendingDestroy.ToArray())
            {
                if (obj is GameObject go)
                    DestroyTree(go);
                else if (obj is Component c)
                {
                    if (c is Transform)
                        continue;
                    c.removed = true;
                    c.gameObject.components.Remove(c);
                    if (c is MonoBehaviour mb)
                        behaviours.Remove(mb);
                }
                else
                    obj.destroyed = true;
            }
            pendingDestroy.Clear();
            StopInactiveCoroutines();
        }

        static void DestroyTree(GameObject go)
        {
            go.transform.Detach();
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
                behaviours.Remove(mb);
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
            {
                t.gameObject.destroyed = true;
                objects.Remove(t.gameObject);
            }
        }

        static void LoadPendingScene()
        {
            if (SceneManager.pending is not Scene scene)
                return;
            SceneManager.pending = null;
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.IsDead && go.transform.parent is null && !go.keepOnLoad)
                    DestroyTree(go);
            }
            StopInactiveCoroutines();
            SceneManager.activeScene = scene;
            SceneManager.RaiseSceneLoaded(scene);
        }
    }
}

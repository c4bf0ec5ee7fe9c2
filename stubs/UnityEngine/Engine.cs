// Stand-in for the Unity engine's player loop: waking components, Start, Update, coroutines,
// LateUpdate and Destroy, frame by frame as the host asks; with Time, Input, PlayerPrefs and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: it runs frames and clears the scene.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public IEnumerator enumerator;
            public double resumeTime;
            public int resumeFrame;
        }

        private static readonly List<GameObject> s_objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        private static readonly List<Object> s_destroyQueue = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_messages = new Dictionary<(Type, string), MethodInfo>();
        private static int s_frame;
        internal static double s_time;

        /// <summary>
        /// Runs one frame: Start for new components, Update, coroutines, LateUpdate, then the
        /// objects destroyed during the frame go.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            s_frame++;
            s_time += deltaTime;
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour b in s_behaviours.ToArray())
            {
                if (IsLive(b) && !b.m_started)
                {
                    b.m_started = true;
                    Send(b, "Start");
                }
            }
            SendToStarted("Update");
            foreach (MonoBehaviour b in s_behaviours.ToArray())
            {
                foreach (Routine routine in b.m_routines.ToArray())
                {
                    if (!b.m_destroyed && b.gameObject.activeInHierarchy && s_frame >= routine.resumeFrame && s_time >= routine.resumeTime - 1e-5)
                    {
                        Step(b, routine);
                    }
                }
            }
            SendToStarted("LateUpdate");
            Input.EndFrame();
            DestroyQueued();
        }

        /// <summary>
        /// Destroys every object, for a fresh scene.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject go in s_objects.ToArray())
            {
                DestroyGameObject(go);
            }
            s_objects.Clear();
            s_behaviours.Clear();
            s_destroyQueue.Clear();
        }

        /// <summary>
        /// Only the first matching component on each active GameObject is returned, unlike Unity,
        /// which returns every loaded matching component, including several on one GameObject.
        /// </summary>
        internal static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject go in s_objects)
            {
                if (go.activeInHierarchy && go.GetComponent<T>() != null)
                {
                    found.Add(go.GetComponent<T>());
                }
            }
            return found.ToArray();
        }

        internal static void Register(Object obj)
        {
            if (obj is GameObject go)
            {
                s_objects.Add(go);
            }
            else if (obj is MonoBehaviour b)
            {
                s_behaviours.Add(b);
            }
        }

        private static bool IsLive(MonoBehaviour b)
        {
            return !b.m_destroyed && b.m_awoken && b.enabled && b.gameObject.activeInHierarchy;
        }

        private static void SendToStarted(string message)
        {
            foreach (MonoBehaviour b in s_behaviours.ToArray())
            {
                if (IsLive(b) && b.m_started)
                {
                    Send(b, message);
                }
            }
        }

        /// <summary>
        /// Calls the message by name, private ones too, found on the component's own type first.
        /// </summary>
        private static void Send(MonoBehaviour b, string message)
        {
            Type type = b.GetType();
            if (!s_messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                }
                s_messages[(type, message)] = method;
            }
            try
            {
                method?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown by a message leaves RunFrame at once, so the remaining
                // behaviours miss this frame's calls. Unity instead logs the exception and goes on
                // with the next script.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.m_components.ToArray())
            {
                WakeComponent(c);
            }
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                Wake(child.gameObject);
            }
        }

        /// <summary>
        /// Awake once, then OnEnable each time it comes alive; a disabled one only goes to sleep.
        /// </summary>
        internal static void WakeComponent(Component c)
        {
            if (!(c is MonoBehaviour b) || b.m_destroyed)
            {
                return;
            }
            if (!b.m_awoken)
            {
                b.m_awoken = true;
                Send(b, "Awake");
            }
            if (!b.enabled)
            {
                b.m_onEnableCalled = false;
            }
            else if (!b.m_onEnableCalled && !b.m_destroyed)
            {
                b.m_onEnableCalled = true;
                Send(b, "OnEnable");
            }
        }

        /// <summary>
        /// A deactivated object's behaviours lose their coroutines and are enabled anew on waking.
        /// </summary>
        internal static void Sleep(GameObject go)
        {
            foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>())
            {
                // No OnDisable is sent here, unlike Unity, which calls OnDisable on each enabled
                // behaviour when its object is deactivated.
                b.m_onEnableCalled = false;
                b.m_routines.Clear();
            }
        }

        internal static void Step(MonoBehaviour owner, Routine routine)
        {
            if (!routine.enumerator.MoveNext())
            {
                owner.m_routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.enumerator.Current as WaitForSeconds;
            // Every yielded value other than WaitForSeconds waits exactly one frame, including a
            // yielded IEnumerator. Unity instead runs a yielded IEnumerator as a nested coroutine
            // and waits for it to finish.
            routine.resumeTime = wait != null ? s_time + wait.m_seconds : 0;
            routine.resumeFrame = s_frame + 1;
            if (!owner.m_routines.Contains(routine))
            {
                owner.m_routines.Add(routine);
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (obj != null && !s_destroyQueue.Contains(obj))
            {
                s_destroyQueue.Add(obj);
            }
        }

        private static void DestroyQueued()
        {
            while (s_destroyQueue.Count > 0)
            {
                Object[] queued = s_destroyQueue.ToArray();
                s_destroyQueue.Clear();
                foreach (Object obj in queued)
                {
                    if (obj is GameObject go)
                    {
                        DestroyGameObject(go);
                    }
                    else
                    {
                        DestroyComponent((Component)obj);
                        ((Component)obj).gameObject.m_components.Remove((Component)obj);
                    }
                }
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            if (go.m_destroyed)
            {
                return;
            }
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                DestroyGameObject(child.gameObject);
            }
            foreach (Component c in go.m_components.ToArray())
            {
                DestroyComponent(c);
            }
            go.transform.SetParent(null, false);
            go.m_destroyed = true;
            s_objects.Remove(go);
        }

        private static void DestroyComponent(Component c)
        {
            if (c.m_destroyed)
            {
                return;
            }
            if (c is MonoBehaviour b)
            {
                if (b.m_awoken)
                {
                    // OnDisable is not sent before OnDestroy, unlike Unity, which first disables a
                    // behaviour that is enabled and active.
                    Send(b, "OnDestroy");
                }
                b.m_routines.Clear();
                s_behaviours.Remove(b);
            }
            c.m_destroyed = true;
        }

        /// <summary>
        /// Copies the original's whole hierarchy: a new instance of each component, its serialized
        /// fields copied with references into the original pointed at the copies, then wakes it.
        /// </summary>
        internal static Object Clone(Object original, Transform parent, Tuple<Vector3, Quaternion> placement)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from)
                {
                    CopySerializedFields(from, (Component)pair.Value, map);
                }
            }
            copy.transform.SetParent(parent, false);
            if (placement != null)
            {
                copy.transform.position = placement.Item1;
                copy.transform.rotation = placement.Item2;
            }
            Wake(copy);
            return map[original];
        }

        private static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name, unlike Unity, which appends (Clone) to the name of
            // the instantiated root.
            GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.SetActive(source.activeSelf);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            map[source] = copy;
            map[source.transform] = copy.transform;
            for (int i = 1; i < source.m_components.Count; i++)
            {
                Component component = (Component)Activator.CreateInstance(source.m_components[i].GetType(), true);
                copy.Attach(component);
                map[source.m_components[i]] = component;
            }
            foreach (Transform child in source.transform.m_children)
            {
                CopyHierarchy(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        private static void CopySerializedFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    // Public fields marked NonSerialized are copied too, unlike Unity, which skips
                    // them. A List or other class value ends up shared by reference, where Unity's
                    // serializer would give the copy its own.
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly)
                    {
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj && map.TryGetValue(obj, out Object copy))
            {
                return copy;
            }
            if (value is Array array)
            {
                Array clone = (Array)array.Clone();
                for (int i = 0; i < clone.Length; i++)
                {
                    clone.SetValue(Remap(clone.GetValue(i), map), i);
                }
                return clone;
            }
            return value;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float m_seconds;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    /// <summary>
    /// Mouse button 0 is the touch and Escape the back key; the host sets both.
    /// </summary>
    public static class Input
    {
        private static bool s_mouseButton;
        private static readonly HashSet<KeyCode> s_keys = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_keysLastFrame = new HashSet<KeyCode>();

        public static bool GetMouseButton(int button)
        {
            return button == 0 && s_mouseButton;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_keys.Contains(key) && !s_keysLastFrame.Contains(key);
        }

        public static void SetMouseButton(bool down)
        {
            s_mouseButton = down;
        }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                s_keys.Add(key);
            }
            else
            {
                s_keys.Remove(key);
            }
        }

        internal static void EndFrame()
        {
            s_keysLastFrame.Clear();
            s_keysLastFrame.UnionWith(s_keys);
        }
    }

    /// <summary>
    /// Kept in memory for the life of the process.
    /// </summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Unlike Unity, which writes these values to disk, nothing here lasts past the process.
        /// </summary>
        private static readonly Dictionary<string, int> s_ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return s_ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            s_ints[key] = value;
        }

        public static void DeleteAll()
        {
            s_ints.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

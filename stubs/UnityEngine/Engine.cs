// Stand-in for Unity's player loop: message dispatch, coroutines, Invoke, deferred destroys and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    internal class Routine
    {
        public MonoBehaviour owner;
        public string name;
        public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        public object wait;
        public double resumeAt;
        public int stepFrame;
        public readonly Coroutine handle = new Coroutine();
    }

    internal static class Engine
    {
        internal static bool building;
        internal static readonly List<Transform> roots = new List<Transform>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        internal static int frameCount;
        internal static double time;

        /// <summary>Finds a method by name on the class or its base classes, private ones too.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            Tuple<Type, string> key = Tuple.Create(type, name);
            if (methods.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name == name && !mi.IsGenericMethodDefinition) { m = mi; break; }
                }
            }
            methods[key] = m;
            return m;
        }

        /// <summary>Calls a method as a message: a method with parameters gets the arguments, converted; one without gets none.</summary>
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] actual = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                object a = i < args.Length ? args[i] : null;
                Type pt = ps[i].ParameterType;
                actual[i] = a == null || pt.IsInstanceOfType(a) ? a : pt.IsEnum ? Enum.Parse(pt, a.ToString()) : Convert.ChangeType(a, pt, System.Globalization.CultureInfo.InvariantCulture);
            }
            try
            {
                return m.Invoke(target, actual);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static void Send(Behaviour b, string message, params object[] args)
        {
            MethodInfo m = FindMethod(b.GetType(), message);
            if (m != null) Call(b, m, args);
        }

        internal static void Register(Component c)
        {
            if (c is Behaviour b) behaviours.Add(b);
        }

        /// <summary>Awake once, then OnEnable, for a component whose object is active.</summary>
        internal static void Awaken(Component c)
        {
            if (!(c is Behaviour b) || b.destroyed) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.enableSent && b.gameObject.activeInHierarchy)
            {
                b.enableSent = true;
                Send(b, "OnEnable");
            }
        }

        internal static IEnumerable<GameObject> Walk(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
            {
                foreach (GameObject g in Walk(child.gameObject)) yield return g;
            }
        }

        /// <summary>Makes a built tree part of the scene and wakes what is active in it.</summary>
        internal static void Adopt(GameObject root)
        {
            foreach (GameObject go in Walk(root))
            {
                go.isAsset = false;
                foreach (Component c in go.components) Register(c);
            }
            if (root.transform.parent == null && !roots.Contains(root.transform)) roots.Add(root.transform);
            ActivationChanged(root, true);
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (go.isAsset) return;
            foreach (GameObject g in Walk(go))
            {
                if (nowActive)
                {
                    if (!g.activeInHierarchy) continue;
                    foreach (Component c in g.components.ToArray()) Awaken(c);
                }
                else
                {
                    foreach (Component c in g.components.ToArray()) Disable(c);
                    StopCoroutines(r => r.owner.gameObject == g);
                }
            }
        }

        static void Disable(Component c)
        {
            if (c is Behaviour b && b.enableSent)
            {
                b.enableSent = false;
                Send(b, "OnDisable");
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!b.gameObject.activeInHierarchy) return;
            if (b.enabled) Awaken(b);
            else Disable(b);
        }

        internal static GameObject Find(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            foreach (Transform root in roots.ToArray())
            {
                if (parts.Length == 1)
                {
                    foreach (GameObject g in Walk(root.gameObject))
                    {
                        if (g.name == path && g.activeInHierarchy) return g;
                    }
                }
                else if (root.name == parts[0])
                {
                    Transform t = root.Find(path.Substring(path.IndexOf('/') + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            return null;
        }

        internal static IEnumerable<GameObject> Roots()
        {
            foreach (Transform t in roots.ToArray()) yield return t.gameObject;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Routine r = new Routine { owner = owner, name = name };
            r.stack.Push(routine);
            routines.Add(r);
            Advance(r);
            return r.handle;
        }

        internal static void StopCoroutines(Predicate<Routine> which)
        {
            foreach (Routine r in routines.ToArray())
            {
                if (which(r)) End(r);
            }
        }

        static void End(Routine r)
        {
            r.handle.done = true;
            routines.Remove(r);
        }

        static void Advance(Routine r)
        {
            r.stepFrame = frameCount;
            while (true)
            {
                IEnumerator top = r.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    End(r);
                    return;
                }
                if (!moved)
                {
                    r.stack.Pop();
                    if (r.stack.Count == 0)
                    {
                        End(r);
                        return;
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    r.stack.Push(nested);
                    continue;
                }
                r.wait = current;
                if (current is WaitForSeconds w) r.resumeAt = time + w.seconds;
                return;
            }
        }

        static bool Ready(Routine r, bool endOfFrame)
        {
            if (r.wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || r.stepFrame == frameCount) return false;
            if (r.wait is WaitForSeconds) return time >= r.resumeAt - 1e-9;
            if (r.wait is Coroutine c) return c.done;
            return true;
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (Routine r in routines.ToArray())
            {
                if (!routines.Contains(r)) continue;
                if (r.owner.destroyed) { End(r); continue; }
                if (Ready(r, endOfFrame)) Advance(r);
            }
        }

        internal static void AddInvoke(MonoBehaviour b, string name, float seconds)
        {
            invokes.Add(Tuple.Create(b, name, time + seconds));
        }

        /// <summary>One frame: Starts, Updates, coroutines, Invokes, OnGUI, cameras, end of frame, destroys.</summary>
        internal static void Step()
        {
            frameCount++;
            // Time moves exactly 1/60 s a frame (frame 120 is 2.0 s) whatever the wall clock does,
            // unlike Unity, which measures real elapsed time.
            time = frameCount / 60.0;
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (Behaviour b in behaviours.ToArray())
                {
                    if (b.destroyed || !b.awoken || b.started || !b.isActiveAndEnabled) continue;
                    b.started = true;
                    any = true;
                    Send(b, "Start");
                }
                if (!any) break;
            }
            // Step sends no LateUpdate or FixedUpdate, unlike Unity's player loop, which calls
            // both.
            Broadcast("Update", true);
            RunRoutines(false);
            foreach (Tuple<MonoBehaviour, string, double> inv in invokes.ToArray())
            {
                if (inv.Item3 > time + 1e-9) continue;
                invokes.Remove(inv);
                if (inv.Item1.destroyed) continue;
                MethodInfo m = FindMethod(inv.Item1.GetType(), inv.Item2);
                if (m != null) Call(inv.Item1, m, new object[0]);
                else Debug.LogError("Trying to Invoke method: " + inv.Item1.GetType().Name + "." + inv.Item2 + " couldn't be called.");
            }
            // OnGUI runs once a frame here; Unity calls it at least twice, for layout and repaint,
            // and again for each input event.
            GUI.labels.Clear();
            Broadcast("OnGUI", true);
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (!(b is Camera cam) || b.destroyed || !b.isActiveAndEnabled) continue;
                foreach (Component c in cam.gameObject.components.ToArray())
                {
                    if (c is Behaviour e && e.isActiveAndEnabled && FindMethod(e.GetType(), "OnRenderImage") != null)
                    {
                        Send(e, "OnRenderImage", cam.source, cam.destination);
                    }
                }
            }
            RunRoutines(true);
            foreach (Object o in pendingDestroy.ToArray()) DoDestroy(o);
            pendingDestroy.Clear();
        }

        /// <summary>Sends a message to every enabled behaviour on an active object (started ones only, if asked).</summary>
        internal static void Broadcast(string message, bool startedOnly, params object[] args)
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (b.destroyed || !b.isActiveAndEnabled || (startedOnly && !b.started)) continue;
                Send(b, message, args);
            }
        }

        internal static void Destroy(Object obj, bool immediate)
        {
            if (!obj) return;
            if (immediate) DoDestroy(obj);
            else if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        static void DoDestroy(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                List<GameObject> all = new List<GameObject>(Walk(go));
                foreach (GameObject g in all) foreach (Component c in g.components.ToArray()) Disable(c);
                foreach (GameObject g in all) foreach (Component c in g.components.ToArray()) Gone(c);
                go.transform.SetParent(null, false);
                roots.Remove(go.transform);
                foreach (GameObject g in all) g.destroyed = true;
            }
            else if (obj is Component c && !(c is Transform))
            {
                Disable(c);
                Gone(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void Gone(Component c)
        {
            if (c is Behaviour b)
            {
                if (b.awoken) Send(b, "OnDestroy");
                behaviours.Remove(b);
                if (b is MonoBehaviour mb) StopCoroutines(r => r.owner == mb);
            }
            c.destroyed = true;
        }

        /// <summary>Clones the hierarchy and what Unity serializes, pointing inner references at the copies.</summary>
        internal static GameObject Instantiate(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy;
            bool was = building;
            building = true;
            try
            {
                copy = CloneTree(original, null, map);
            }
            finally
            {
                building = was;
            }
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component src && !(src is Transform)) CopyFields(src, pair.Value, map);
            }
            if (!building) Adopt(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            go.active = src.activeSelf;
            map[src] = go;
            map[src.transform] = go.transform;
            CopyFields(src.transform, go.transform, map);
            if (parent != null)
            {
                go.transform._parent = parent;
                parent.children.Add(go.transform);
            }
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = go;
                go.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        static readonly Assembly stubs = typeof(Engine).Assembly;

        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                bool own = t.Assembly == stubs;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || !Serializable(f.FieldType)) continue;
                    if (!own && !f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
            if (typeof(Object).IsAssignableFrom(t) || typeof(Events.UnityEventBase).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            // A copied UnityEvent comes back empty, so listeners set in the original are lost;
            // Unity's Instantiate keeps the persistent ones.
            if (value is Events.UnityEventBase e) return Activator.CreateInstance(e.GetType());
            if (value is Array arr && !arr.GetType().GetElementType().IsValueType)
            {
                Array copy = (Array)arr.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}

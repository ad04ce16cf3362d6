// Stand-in for UnityEngine's object model: Object, GameObject, components, behaviours, transforms and attributes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        string _name = string.Empty;
        [NonSerialized] internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }
        public HideFlags hideFlags { get; set; }

        /// <summary>A destroyed object counts as null, as in Unity.</summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool la = a, lb = b;
            if (!la || !lb) return la == lb;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object ob ? this == ob : (o == null && !this);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go) return Engine.Instantiate(go);
            // Anything other than a GameObject or Component, such as a Material, fails this cast
            // with an InvalidCastException in this stub, whereas Unity clones any Object.
            Component c = (Component)original;
            return Engine.Instantiate(c.gameObject).GetComponent(c.GetType());
        }

        /// <summary>Destroyed at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.Destroy(obj, false);
        public static void DestroyImmediate(Object obj) => Engine.Destroy(obj, true);
        /// <summary>
        /// The body is empty in this stub, so the call changes nothing; Unity keeps the target
        /// alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        /// <summary>Prefab assets, and objects still being built, get no messages.</summary>
        internal bool isAsset;
        internal bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            isAsset = Engine.building;
            RectTransform t = new RectTransform();
            t.gameObject = this;
            components.Add(t);
            transform = t;
            if (!isAsset) Engine.roots.Add(t);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => !isAsset && !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.ActivationChanged(this, !was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (!isAsset)
            {
                Engine.Register(c);
                if (activeInHierarchy) Engine.Awaken(c);
            }
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        /// <summary>Finds an active object by name, or by a path from its root.</summary>
        public static GameObject Find(string name) => Engine.Find(name);

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        public void SendMessage(string methodName, object value)
        {
            bool found = false;
            foreach (Component c in components.ToArray())
            {
                System.Reflection.MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
                if (m == null) continue;
                found = true;
                Engine.Call(c, m, value == null ? new object[0] : new[] { value });
            }
            if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        [NonSerialized] GameObject _gameObject;

        public GameObject gameObject { get { return _gameObject; } internal set { _gameObject = value; } }
        public Transform transform => gameObject.transform;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        [NonSerialized] internal bool awoken, started, enableSent;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                Engine.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled => _enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName)
        {
            System.Reflection.MethodInfo m = Engine.FindMethod(GetType(), methodName);
            return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName) => Engine.StopCoroutines(r => r.owner == this && r.name == methodName);

        public void StopAllCoroutines() => Engine.StopCoroutines(r => r.owner == this);

        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform _parent;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 _localPosition;
        internal Quaternion _localRotation = Quaternion.identity;
        internal Vector3 _localScale = Vector3.one;

        public Transform parent { get { return _parent; } set { SetParent(value); } }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>Finds a child by a path of names; inactive children are found too.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0 || part == ".") continue;
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            bool was = gameObject.activeInHierarchy;
            if (_parent != null) _parent.children.Remove(this);
            else Engine.roots.Remove(this);
            _parent = p;
            if (p != null) p.children.Add(this);
            else if (!gameObject.isAsset) Engine.roots.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                _localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            if (was != gameObject.activeInHierarchy) Engine.ActivationChanged(gameObject, !was);
        }

        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public int GetSiblingIndex() => _parent == null ? Engine.roots.IndexOf(this) : _parent.children.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            List<Transform> list = _parent == null ? Engine.roots : _parent.children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }
        public Vector3 localEulerAngles { get { return _localRotation.eulerAngles; } set { _localRotation = Quaternion.Euler(value); } }
        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 position
        {
            get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
            set { _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 lossyScale => _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale);

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 inParent = _localRotation * Vector3.Scale(_localScale, p) + _localPosition;
            return _parent == null ? inParent : _parent.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 w)
        {
            Vector3 q = _parent == null ? w : _parent.InverseTransformPoint(w);
            Vector3 r = Quaternion.Inverse(_localRotation) * (q - _localPosition);
            return new Vector3(Div(r.x, _localScale.x), Div(r.y, _localScale.y), Div(r.z, _localScale.z));
        }

        /// <summary>Turns by the given Euler angles about the object's own axes.</summary>
        public void Rotate(Vector3 eulers) { _localRotation = _localRotation * Quaternion.Euler(eulers); }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) { position = position + rotation * translation; }
    }

    /// <summary>Every object's transform is a RectTransform; anchoredPosition is the local x and y.</summary>
    public class RectTransform : Transform
    {
        /// <summary>
        /// These are plain fields in this stub, and only anchoredPosition touches the position; in
        /// Unity, setting the anchors, offsets or sizeDelta reshapes the rect.
        /// </summary>
        public Vector2 anchorMin, anchorMax, offsetMin, offsetMax, sizeDelta;

        public Vector2 anchoredPosition
        {
            get { return new Vector2(_localPosition.x, _localPosition.y); }
            set { _localPosition = new Vector3(value.x, value.y, _localPosition.z); }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// This stub holds only one required type per attribute. Unity's attribute also has
        /// constructors for two and three types, which fill m_Type1 and m_Type2, so AddComponent
        /// here meets at most one requirement per attribute.
        /// </summary>
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    public abstract class PropertyAttribute : Attribute { }

    public sealed class TooltipAttribute : PropertyAttribute
    {
        public readonly string tooltip;
        public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
    }

    public sealed class RangeAttribute : PropertyAttribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    public sealed class ExecuteInEditMode : Attribute { }

    public sealed class AddComponentMenu : Attribute
    {
        /// <summary>
        /// This stub discards the menu name, while Unity keeps it for the component menu.
        /// </summary>
        public AddComponentMenu(string menuName) { }
    }
}
